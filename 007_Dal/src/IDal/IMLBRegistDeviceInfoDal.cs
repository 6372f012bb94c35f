namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using System;

    public interface IMLBRegistDeviceInfoDal : IDisposable
    {
    }
}

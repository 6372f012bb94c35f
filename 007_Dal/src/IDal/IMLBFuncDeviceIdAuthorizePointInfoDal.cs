namespace IDal
{
    using Model;
    using System;

    public interface IMLBFuncDeviceIdAuthorizePointInfoDal : IDisposable
    {
    }
}

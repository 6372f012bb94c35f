/*
 * Declares no members beyond Dispose, which it inherits from IDisposable.
 */
namespace IDal
{
    using System;

    public interface IMLBRegistDeviceInfoDal : IDisposable
    {
    }
}

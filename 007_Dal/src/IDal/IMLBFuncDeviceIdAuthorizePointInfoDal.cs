/*
 * Contract that adds no members. Only Dispose from IDisposable is required.
 */
namespace IDal
{
    using System;

    public interface IMLBFuncDeviceIdAuthorizePointInfoDal : IDisposable
    {
    }
}

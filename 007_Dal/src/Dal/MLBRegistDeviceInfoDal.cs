/*
 * Implements IMLBRegistDeviceInfoDal with only an empty Dispose.
 */
using DbContexts;
using IDal;
using Jalvatia.Common;
using Model;

namespace Dal
{
    public class MLBRegistDeviceInfoDal : IMLBRegistDeviceInfoDal
    {
        public void Dispose()
        {
        }
    }
}

/*
 * Declares lookup of a setting value by key and one integer-taking update.
 */
namespace IDal
{
    using System;

    public interface ISysSetInfoDal : IDisposable
    {
        string GetSysValBySysKey(string sysKey);
        bool UpdateCurrentNeibu5CPojieServer(int param);
    }
}

namespace IDal
{
    using Model;
    using System;
    using System.Linq;

    public interface ISysSetInfoDal : IDisposable
    {
        string GetSysValBySysKey(string sysKey);
        bool UpdateCurrentNeibu5CPojieServer(int param);
    }
}

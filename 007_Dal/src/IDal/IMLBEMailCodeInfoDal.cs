namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using System;
    using System.Linq;

    public interface IMLBEMailCodeInfoDal : IDisposable
    {
        string GetCodeByEmail(string email, int minutes);
        bool AddData(string email, string code);
    }
}

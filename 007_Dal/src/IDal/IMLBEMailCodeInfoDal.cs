/*
 * Contract to store a code for an address and to read one back, given a count of minutes.
 */
namespace IDal
{
    using System;

    public interface IMLBEMailCodeInfoDal : IDisposable
    {
        string GetCodeByEmail(string email, int minutes);
        bool AddData(string email, string code);
    }
}

using System;
using System.Data.SQLite;
using System.IO;
using Common;
using Dal;
using Model;
using Xunit;

/// <summary>
/// A new database made from the shipped Schema.sql for each test (the connection string
/// "DBContainer" names mlb.db beside the tests). Times are kept to the second, as SQLite's
/// DateTime.Now is.
/// </summary>
public abstract class DalTestBase
{
    protected DalTestBase()
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        File.Delete(Path.Combine(folder, "mlb.db"));
        Execute(File.ReadAllText(Path.Combine(folder, "Schema.sql")));
    }

    /// <summary>
    /// Runs SQL on the database, the values as @p0, @p1, …
    /// </summary>
    protected static void Execute(string sql, params object[] values)
    {
        using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mlb.db") + ";DateTimeFormatString=yyyy-MM-dd HH:mm:ss"))
        using (var command = new SQLiteCommand(sql, connection))
        {
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            connection.Open();
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Rows written in one second: gives the row an UpdateTime some minutes from now.
    /// </summary>
    protected static void SetUpdateTime(string table, string id, int minutes)
    {
        Execute("UPDATE " + table + " SET UpdateTime = @p0 WHERE Id = @p1", DateTime.Now.AddMinutes(minutes), id);
    }
}

public class UserInfoDalTests : DalTestBase
{
    [Fact]
    public void CheckUserFindsTheUserOnlyWithItsPassword()
    {
        Execute("INSERT INTO UserInfo (Id, UserName, Password) VALUES (@p0, @p1, @p2)", "u1", "admin", "pw");
        using (var dal = new UserInfoDal())
        {
            var found = dal.CheckUser(new UserInfo { UserName = "admin", Password = "pw" });
            Assert.True(found.Item1);
            Assert.Equal("u1", found.Item2.Id);
            Assert.Equal(new Tuple<bool, UserInfo>(false, null), dal.CheckUser(new UserInfo { UserName = "admin", Password = "PW" }));
        }
    }
}

public class SysSetInfoDalTests : DalTestBase
{
    [Fact]
    public void SettingsAreReadAndTheServerIsAddedThenUpdated()
    {
        Execute("INSERT INTO SysSetInfo (Id, CreateTime, SysKey, SysVal) VALUES (@p0, @p1, @p2, @p3)", "s1", DateTime.Now, "SomeKey", "SomeValue");
        using (var dal = new SysSetInfoDal())
        {
            Assert.Equal("SomeValue", dal.GetSysValBySysKey("SomeKey"));
            Assert.Null(dal.GetSysValBySysKey(PublicSysSetKeyString.SysSetKey_CurrentNeibu5CPojieServer));
            Assert.True(dal.UpdateCurrentNeibu5CPojieServer(2));
            Assert.Equal("2", dal.GetSysValBySysKey(PublicSysSetKeyString.SysSetKey_CurrentNeibu5CPojieServer));
            Assert.True(dal.UpdateCurrentNeibu5CPojieServer(5));
            Assert.Equal("5", dal.GetSysValBySysKey(PublicSysSetKeyString.SysSetKey_CurrentNeibu5CPojieServer));
        }
    }
}

/*
 * Builds a fresh SQLite database and then drives two data-access classes against it. The file is
 * deleted, recreated from Schema.sql and seeded with two goods rows, and the connection is closed
 * before any data-access object exists. Neither MLBDealerUserInfoDal nor MLBGoodsInfoDal is given
 * a connection, so each must reach mlb.db on its own. The dealer part registers the command-line
 * user and logs in once with the right password and once with a wrong one. The goods part prints
 * what three ranks may buy.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Dal;
using Jalvatia.CommonEnums;
using Model;
using ModelJson;

namespace DalExample
{
    /// <summary>
    /// Makes the database mlb.db beside the program from Schema.sql, then registers a dealer
    /// (mobile, nick name and password from the command line), logs in and lists the goods.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // File.Delete does not throw when the file is absent, so every run starts from an
            // empty database.
            File.Delete(Path.Combine(folder, "mlb.db"));
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "mlb.db")))
            {
                connection.Open();
                // The whole schema script runs as one command, and it must run before the seed
                // insert below, which needs the MLBGoodsInfo table.
                new SQLiteCommand(File.ReadAllText(Path.Combine(folder, "Schema.sql")), connection).ExecuteNonQuery();
                // The two rows differ in AreaCode, '0' and '1'. Per the goods tests, the rank loop
                // below should print g1 only for Vip2China, g2 only for Vip2Abroad, and both for
                // Vip1.
                new SQLiteCommand("INSERT INTO MLBGoodsInfo (Id, CreateTime, GoodsSn, GoodsName, IsDelete, DeductionType, AreaCode) VALUES "
                    + "('g1', '2024-01-01 00:00:00', '001', '国内次数', 0, 0, '0'), ('g2', '2024-01-01 00:00:00', '002', 'Abroad times', 0, 0, '1')", connection).ExecuteNonQuery();
            }

            // Needs three arguments: mobile, nick name and password. With fewer, an
            // IndexOutOfRangeException is thrown before any dealer call. The phone code is fixed
            // at 86.
            var user = new DealerUserJsonInfo { PhoneCode = "86", Mobile = args[0], NickName = args[1], Password = args[2] };
            using (var dal = new MLBDealerUserInfoDal())
            {
                Console.WriteLine("RegisterUser: " + dal.RegisterUser(user));
                // The login model carries no nick name, so the NickName printed next comes from
                // the returned object.
                var login = dal.DealerLogin(new DealerUserJsonInfo { PhoneCode = "86", Mobile = args[0], Password = args[2] });
                Console.WriteLine("DealerLogin: {0} {1} IsValidated={2} IsEnabled={3}", login.UserId, login.NickName, login.IsValidated, login.IsEnabled);
                // A null result is printed as "none" and any returned object as "found".
                Console.WriteLine("DealerLogin with a wrong password: " + (dal.DealerLogin(new DealerUserJsonInfo { PhoneCode = "86", Mobile = args[0], Password = "wrong" }) == null ? "none" : "found"));
            }
            using (var dal = new MLBGoodsInfoDal())
            {
                foreach (var rank in new[] { UserRankEnum.Vip1, UserRankEnum.Vip2China, UserRankEnum.Vip2Abroad })
                {
                    Console.WriteLine("Goods for {0}: {1}", rank, string.Join(", ", dal.FindMLBGoodsListByUserRank(rank).ConvertAll(a => a.GoodsSn + " " + a.GoodsName)));
                }
            }
        }
    }
}

// Stand-in for SQL Server, which can't be had here: hands DBContainer to System.Data.SQLite.EF6.
// A host names it in its config file: <entityFramework codeConfigurationType="Sqlite.SqliteConfiguration, Sqlite">,
// with the connection string "DBContainer" of providerName "System.Data.SQLite". The tables come
// from 007_Dal/Schema.sql, so EF creates no database.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using DbContexts;

namespace Sqlite
{
    public class SqliteConfiguration : DbConfiguration
    {
        public SqliteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderFactoryResolver(new ProviderFactoryResolver());
            SetDatabaseInitializer<DBContainer>(null);
        }

        /// <summary>
        /// Mono's DbConnection does not tell its factory, so EF asks here.
        /// </summary>
        private class ProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                if (connection is SQLiteConnection)
                {
                    return SQLiteFactory.Instance;
                }
                return EntityProviderFactory.Instance;
            }
        }
    }
}

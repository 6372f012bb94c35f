/*
 * Entity Framework 6 context that exposes one DbSet per stored type. The constructor binds to the
 * configured connection string and, inside an ambient TransactionScope, opens the connection at
 * once. OnModelCreating drops table-name pluralization. Each instance tracks the entities it loads
 * until it is disposed.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Transactions;
using Model;

namespace DbContexts
{
    /// <summary>
    /// The database named by the connection string "DBContainer"; each table is named after its
    /// entity class (schema: 007_Dal/Schema.sql).
    /// </summary>
    public class DBContainer : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework require that entry in the configuration file and
        /// fail if it is missing, instead of treating the text as a database name.
        /// </summary>
        public DBContainer()
            : base("name=DBContainer")
        {
            // Under a TransactionScope the connection stays open for the context's life, so that
            // every command runs in the one transaction it enlisted in.
            if (Transaction.Current != null)
            {
                // Without this, Entity Framework opens and closes the connection for each command,
                // and a second open within the same scope can promote the transaction to a
                // distributed one.
                Database.Connection.Open();
            }
        }

        /// <summary>
        /// Property names start lower-case. Tables are named from the entity type, so these names
        /// matter only to code.
        /// </summary>
        public DbSet<UserInfo> userInfos { get; set; }

        public DbSet<SysSetInfo> sysSetInfos { get; set; }

        public DbSet<MLBDealerUserInfo> mLBDealerUserInfos { get; set; }

        public DbSet<MLBDealerUserRelationInfo> mLBDealerUserRelationInfos { get; set; }

        public DbSet<MLBEMailCodeInfo> mLBEMailCodeInfos { get; set; }

        public DbSet<MLBGoodsInfo> mLBGoodsInfos { get; set; }

        public DbSet<MLBFuncModuleInfo> mLBFuncModuleInfos { get; set; }

        public DbSet<MLBUploadFilesInfo> mLBUploadFilesInfos { get; set; }

        public DbSet<HUUpgradeDeviceInfo> hUUpgradeDeviceInfos { get; set; }

        public DbSet<HUExpressInfo> hUExpressInfos { get; set; }

        public DbSet<WeixinQrCodeInfo> weixinQrCodeInfos { get; set; }

        public DbSet<MLBDeviceAnalysisIPAddressInfo> mLBDeviceAnalysisIPAddressInfos { get; set; }

        public DbSet<MLBDeviceFactoryInfo> mLBDeviceFactoryInfos { get; set; }

        public DbSet<MLBDeviceTrackTrajectoryInfo> mLBDeviceTrackTrajectoryInfos { get; set; }

        public DbSet<MLBDeviceAuthorizeEncryptInfo> mLBDeviceAuthorizeEncryptInfos { get; set; }

        public DbSet<MLBDeviceIdAuthorizeUsageRecordInfo> mLBDeviceIdAuthorizeUsageRecordInfos { get; set; }

        public DbSet<MLBDeviceResetPointsLogInfo> mLBDeviceResetPointsLogInfos { get; set; }

        /// <summary>
        /// This and the other SelectTimeRangeInfo subclasses carry NotMapped filter fields, which
        /// stay out of these tables.
        /// </summary>
        public DbSet<MLBFinalPointsTimesInfo> mLBFinalPointsTimesInfos { get; set; }

        /// <summary>
        /// FuncModule on this entity is NotMapped, so Entity Framework neither stores nor loads it,
        /// and it stays null until code sets it.
        /// </summary>
        public DbSet<MLBFuncDeviceIdAuthorizeInfo> mLBFuncDeviceIdAuthorizeInfos { get; set; }

        public DbSet<MLBFuncDeviceIdAuthorizeUsageRecordInfo> mLBFuncDeviceIdAuthorizeUsageRecordInfos { get; set; }

        public DbSet<MLBFuncDeviceIdAuthorizePointInfo> mLBFuncDeviceIdAuthorizePointInfos { get; set; }

        public DbSet<MLBAuthorizeGoodsPointsTimesUsageRecordInfo> mLBAuthorizeGoodsPointsTimesUsageRecordInfos { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this removal Entity Framework 6 would pluralize each class name to form its
            // table name.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }
    }
}

-- Schema of the DBContainer database (SQLite): one table for each DbSet of DbContexts.DBContainer.

CREATE TABLE UserInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    UserName TEXT,
    Password TEXT
);

CREATE TABLE SysSetInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    SysKey TEXT,
    SysVal TEXT
);

CREATE TABLE MLBDealerUserInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    PhoneCode TEXT,
    Mobile TEXT,
    NickName TEXT,
    Password TEXT,
    RegTime DATETIME NOT NULL,
    LastTime DATETIME NOT NULL,
    LastLogin DATETIME NOT NULL,
    LastIp TEXT,
    VisitCount INTEGER NOT NULL,
    Flag INTEGER NOT NULL,
    IsValidated INTEGER NOT NULL,
    IsEnabled INTEGER NOT NULL,
    UserRank INTEGER NOT NULL,
    EMail TEXT
);

CREATE TABLE MLBDealerUserRelationInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    FromDealerUserId TEXT,
    ToDealerUserId TEXT
);

CREATE TABLE MLBEMailCodeInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    EMail TEXT,
    Code TEXT
);

CREATE TABLE MLBGoodsInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    GoodsSn TEXT,
    GoodsName TEXT,
    GoodsEnName TEXT,
    IsDelete INTEGER NOT NULL,
    DeductionType INTEGER NOT NULL,
    AreaCode TEXT
);

CREATE TABLE MLBFuncModuleInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    FuncNumber INTEGER NOT NULL,
    FuncModuleName TEXT,
    IsCharge INTEGER NOT NULL,
    Price DECIMAL(18,2) NOT NULL,
    DeductionType INTEGER NOT NULL
);

CREATE TABLE MLBUploadFilesInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    FileType INTEGER NOT NULL,
    OriginalName TEXT,
    Suffix TEXT,
    Size TEXT,
    FileAddress TEXT,
    Version INTEGER NOT NULL,
    Remark TEXT
);

CREATE TABLE HUUpgradeDeviceInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    UpgradeStatus INTEGER NOT NULL,
    UpgradeType INTEGER NOT NULL,
    Remark TEXT
);

CREATE TABLE HUExpressInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    UpgradeType INTEGER NOT NULL,
    EMail TEXT,
    Mobile TEXT,
    PhoneCode TEXT,
    ExpressAddress TEXT,
    ExpressName TEXT,
    ExpressNumber TEXT,
    ExpressStatus INTEGER NOT NULL,
    ExpressUsername TEXT
);

CREATE TABLE WeixinQrCodeInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    PicUrlPath TEXT,
    IsDelete BOOLEAN NOT NULL
);

CREATE TABLE MLBDeviceAnalysisIPAddressInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    ip TEXT,
    lat TEXT,
    lng TEXT,
    nation TEXT,
    nation_code INTEGER NOT NULL,
    adcode INTEGER NOT NULL,
    province TEXT,
    city TEXT,
    district TEXT
);

CREATE TABLE MLBDeviceFactoryInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    DeviceSN TEXT,
    AreaCode TEXT
);

CREATE TABLE MLBDeviceTrackTrajectoryInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    Country TEXT,
    Province TEXT
);

CREATE TABLE MLBDeviceAuthorizeEncryptInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    EncryptData TEXT,
    IsEnable BOOLEAN NOT NULL
);

CREATE TABLE MLBDeviceIdAuthorizeUsageRecordInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    Points INTEGER NOT NULL,
    DeductionType INTEGER NOT NULL,
    AuthorizationType INTEGER NOT NULL,
    IsExpired INTEGER NOT NULL
);

CREATE TABLE MLBDeviceResetPointsLogInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    AreaCode TEXT,
    FinalChinaTimes INTEGER NOT NULL,
    FinalPoints INTEGER NOT NULL,
    FinalAbroadTimes INTEGER NOT NULL,
    OriginalFinalChinaTimes INTEGER NOT NULL,
    OriginalFinalPoints INTEGER NOT NULL,
    OriginalFinalAbroadTimes INTEGER NOT NULL,
    ResetType INTEGER NOT NULL
);

CREATE TABLE MLBFinalPointsTimesInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DealeDeviceType INTEGER NOT NULL,
    DealerUserIdOrDeviceId TEXT,
    FinalChinaTimes INTEGER NOT NULL,
    FinalAbroadTimes INTEGER NOT NULL,
    FinalPoints INTEGER NOT NULL,
    WalletEncryptedDatas TEXT
);

CREATE TABLE MLBFuncDeviceIdAuthorizeInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    FuncNumber INTEGER NOT NULL,
    IsEnable BOOLEAN NOT NULL
);

CREATE TABLE MLBFuncDeviceIdAuthorizeUsageRecordInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    FuncNumber INTEGER NOT NULL,
    AuthorizationTimes INTEGER NOT NULL,
    AuthorizationType INTEGER NOT NULL,
    IsExpired INTEGER NOT NULL
);

CREATE TABLE MLBFuncDeviceIdAuthorizePointInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    DeviceId TEXT,
    FuncNumber INTEGER NOT NULL,
    Points INTEGER NOT NULL
);

CREATE TABLE MLBAuthorizeGoodsPointsTimesUsageRecordInfo (
    Id TEXT NOT NULL PRIMARY KEY,
    CreateTime DATETIME NOT NULL,
    UpdateTime DATETIME NOT NULL,
    GoodsId TEXT,
    DeductionType INTEGER NOT NULL,
    AreaCode TEXT,
    AuthorizationType INTEGER NOT NULL,
    FromDealerUserId TEXT,
    ToDealerUserIdOrDeviceId TEXT,
    Points INTEGER NOT NULL,
    WalletEncryptedDatas TEXT
);

using System;

namespace Common
{
    /// <summary>
    /// These numbers are what the service returns, so any caller matching on them breaks if a value
    /// is renumbered. Declaration order is not numeric order: 63 to 66 are declared before 14, and
    /// 37 to 62 are unassigned. Fail is 0, so a result left at its default reads as Fail. Success
    /// is 1 and TestCompanySuccess is 12, so a check that compares only against 1 treats 12 as a
    /// different result. Values 0 to 13 sit in the region marked unused, but they still belong to
    /// the numbering, and new codes should not reuse them. Casting an int that matches no member
    /// does not throw. It yields an unnamed value, so use Enum.IsDefined where the number comes
    /// from outside.
    /// </summary>
    public enum ResultValesCodeEnum
    {

        #region 没有使用

        /// <summary>
        /// 失败
        /// </summary>
        Fail = 0,
        /// <summary>
        /// 成功
        /// </summary>
        Success = 1,

        /// <summary>
        /// 传入参数为空
        /// </summary>
        ParamIsNull = 2,
        /// <summary>
        /// 授权码为空
        /// </summary>
        AkIsNull = 3,

        /// <summary>
        /// AES解密异常
        /// </summary>
        AesError = 4,
        /// <summary>
        /// 服务器端系统异常
        /// </summary>
        SystemException = 5,

        /// <summary>
        /// 参数长度错误
        /// </summary>
        ParamLengthError = 6,
        /// <summary>
        /// 授权码错误
        /// </summary>
        AkIsError = 7,

        /// <summary>
        /// 未被授权
        /// </summary>
        IsNotEnable = 8,
        /// <summary>
        /// 数据布局错误
        /// </summary>
        DataLayoutError = 9,
        /// <summary>
        /// 没有E4数据 写入错误
        /// </summary>
        NoE4DataError = 10,
        /// <summary>
        /// 添加5C面板数据错误
        /// </summary>
        Add5CDataError = 11,

        /// <summary>
        /// 测试厂家验证通过
        /// </summary>
        TestCompanySuccess = 12,

        /// <summary>
        /// 更新失败 实在不知道为什么了
        /// </summary>
        UpdateObdDataError = 13,



        #endregion


        /// <summary>
        /// 该设备没有编写相应的授权策略
        /// </summary>
        MLBAreaNoMatch = 63,

        /// <summary>
        /// 没有追踪轨迹数据
        /// </summary>
        MLBNoDeviceTrackTrajectory = 64,

        /// <summary>
        /// 已经授权过该功能
        /// </summary>
        MLBDeviceIdRegisted = 65,

        /// <summary>
        /// 错误的设备ID 请确定使用的设备是从系统注册时提供的
        /// </summary>
        MLBDeviceIdIllegal = 66,

        /// <summary>
        /// 该DeviceId没有授权该功能
        /// </summary>
        MLBFuncDeviceIdNotAuthorize = 14,

        /// <summary>
        /// 授权次数已经用完
        /// </summary>
        MLBDeviceIdAuthorizeTimesUsageHasBeenExhausted = 15,

        /// <summary>
        /// 发送短信失败
        /// </summary>
        SendSmsError = 16,
        /// <summary>
        /// 注册失败
        /// </summary>
        RegistError = 17,
        /// <summary>
        /// 用户名或者密码错误
        /// </summary>
        UserPwdIsError = 18,
        /// <summary>
        /// 用户未启用
        /// </summary>
        DealerUserNotEnabled = 19,
        /// <summary>
        /// 用户未激活
        /// </summary>
        DealerUserNotValidated = 20,


        /// <summary>
        /// token 为空
        /// </summary>
        TokenIsNull = 21,

        /// <summary>
        /// 查询手机号码失败了
        /// </summary>
        FailedToQueryPhoneNumber = 22,

        /// <summary>
        /// 查询验证码失败 
        /// </summary>
        QuerySmsError = 23,

        /// <summary>
        /// 该用户不是VIP1用户
        /// </summary>
        DealerUserUserRankNotVip1Error = 24,


        /// <summary>
        /// 该白盒设备没有密钥
        /// </summary>
        WhiteBoxDeviceNotEncrypt = 25,


        /// <summary>
        /// 该用户不是管理员用户
        /// </summary>
        NotAdminUser = 26,

        /// <summary>
        /// 查询命令合法性状态验证失败
        /// </summary>
        CmdUpdateCheckError=27,


        /// <summary>
        /// 查询邮箱验证码失败 
        /// </summary>
        QueryEMailCodeError = 28,

        /// <summary>
        ///  邮箱重复使用 
        /// </summary>
        EMailNumberUsedError = 29,

        /// <summary>
        /// 查询邮箱失败了
        /// </summary>
        FailedToQueryEMailNumber = 30,

        /// <summary>
        /// 不正确的邮箱类型
        /// </summary>
        IncorrectEmailFormatError = 31,

        /// <summary>
        /// 授权码对应的设备ID已使用次数已经用完
        /// </summary>
        MLBDeviceIdDeductCountsHasBeenExhausted = 32,

        /// <summary>
        /// 扣减次数算法错误
        /// </summary>
        MLBDeviceIdDeductCountsError = 33,

        /// <summary>
        /// 密钥A错误 也就是系统内置key
        /// </summary>
        KeyNumberError = 34,

        /// <summary>
        /// 随机数错误
        /// </summary>
        RandomNumberError = 35,

        /// <summary>
        /// 服务功能ID错误
        /// </summary>
        ServiceIdError = 36
    }


}

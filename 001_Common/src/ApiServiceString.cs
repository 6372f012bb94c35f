/*
 * Defines one static class that holds only public constant strings and has no behavior. Each value
 * starts with "Service_", "MlbDealerAppService_" or "MlbDealerNeiAppService_", followed by an
 * operation name and sometimes a step suffix. The constants sit in regions named GUID, Int,
 * dealer-App and dealer-APP内部, plus a trailing unregioned group. Several values in that trailing
 * group contain a {0} composite format item, so callers must format them with an argument before
 * the text is complete. There is no shared state and no call order to follow.
 */
namespace Common
{
    /// <summary>
    /// The class is static, so it cannot be instantiated and exists only to hold these const
    /// strings. The C# compiler copies a const value into every assembly that references it. If a
    /// value changes, each project that uses these fields must be rebuilt, or it keeps the old
    /// text. The dealer-App and dealer-APP内部 regions pair up by member name, with
    /// Log_MlbDealerAppService_ and Log_MlbDealerNeiAppService_ prefixes, and their values differ
    /// in the same prefix. An edit to one member of a pair does not change its counterpart.
    /// </summary>
    public static class ApiServiceString
    {
        #region GUID

        /// <summary>
        /// 【文件接口_文件_设备读取Key】
        /// </summary>
        public const string Log_FindCsCodeKey = "Service_FindCsCodeKey";

        /// <summary>
        /// 【文件接口_文件_设备上传Key】
        /// </summary>
        public const string Log_UploadCsCodeKey = "Service_UploadCsCodeKey";

        /// <summary>
        /// 【文件接口_文件_设备上传Key V2】
        /// </summary>
        public const string Log_UploadCsCodeKeyV2 = "Service_UploadCsCodeKeyV2";

        /// <summary>
        /// 【文件接口_文件_授权读取明细】
        /// </summary>
        public const string Log_UploadDeviceList = "Service_UploadDeviceList";

        /// <summary>
        /// 【MLB检查设备号是否上传过轨迹点】
        /// </summary>
        public const string Log_MLBCheckDeviceTrackTrajectory = "Service_MLBCheckDeviceTrackTrajectory";

        /// <summary>
        /// 【MLB上传设备号轨迹点】
        /// </summary>
        public const string Log_MLBUploadDeviceTrackTrajectory = "Service_MLBUploadDeviceTrackTrajectory";

        /// <summary>
        /// 【MLB查询功能设备号授权】
        /// </summary>
        public const string Log_MLBFindFuncDeviceIdAuthorize = "Service_MLBFindFuncDeviceIdAuthorize";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecord = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecord";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2】
        /// 通过经销商编号，找到所属经销商
        /// 通过经销商账户全局点数次数设备号授权表，检测授权点数次数是否足够当前功能消费点数次数
        /// 获取经销商账户全局点数次数设备号授权表的最终点数次数信息
        /// 跟新经销商账户全局点数次数设备号授权表最终点数次数详细
        /// 获取当前设备号授权点数次数信息
        /// 跟新当前设备号授权点数次数信息
        /// 获取设备功能授权点数次数详细信息
        /// 跟新当前设备功能授权点数次数详细信息
        /// 跟新经销商账户全局点数次数设备号授权表最终点数次数详细
        /// 新增功能消费扣点的使用记录
        /// 新增功能消费扣点的使用记录_点数次数明显记录
        /// 【MLB设备号授权功能消费扣点提交V2_点数次数】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_点数次数";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2_当前设备点数次数】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_0 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_当前设备点数次数";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2_当前设备点数次数_点数次数_】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_0_1 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_当前设备点数次数_点数次数_";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2_消费扣点结果】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_1 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点结果";


        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2_消费扣点前】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_2 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点前";


        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2_消费扣点后】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_3 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点后";


        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2_消费扣点记录】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_4 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_消费扣点记录";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2_是否过期IsExpired前】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_5 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_是否过期IsExpired前";


        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2_是否过期IsExpired后】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_6 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_是否过期IsExpired后";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交V2异常】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_Exception = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordV2_Exception_";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2】
        /// 通过经销商编号，找到所属经销商
        /// 通过经销商账户全局点数次数设备号授权表，检测授权点数次数是否足够当前功能消费点数次数
        /// 新增功能消费积分扣点的使用记录
        /// 检测全局授权点数次数，是否够扣除当前功能设备积分消费点数_当前设备积分是否够扣除
        /// 检测全局授权点数次数，是否够扣除当前功能设备积分消费点数_设备积分是否够扣除
        /// 修改设备号授权点数_当前设备积分够扣除时，开始扣点
        /// 获取当前设备号授权点数次数信息
        /// 跟新当前设备号授权点数次数信息
        /// 跟新经销商账户全局点数次数设备号授权表最终点数次数详细
        /// 跟新码表全局授权点数次数，是否够扣除当前功能设备积分消费点数_码表_当前设备积分是否够扣除
        /// 【MLB设备号授权功能消费扣点提交积分V2】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_积分";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2_当前设备点数次数】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_0 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_当前设备点数次数";
        
        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2_当前设备设备积分是否够扣除_参数】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_1 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_当前设备设备积分是否够扣除_参数";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2_当前设备设备积分是否够扣除_结果】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_2 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_当前设备设备积分是否够扣除_结果";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2_当前设备设备积分是否够扣除_结果失败_33】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_3 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_当前设备设备积分是否够扣除_结果失败_33";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2_当前设备设备积分扣除点数】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_4 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_当前设备设备积分扣除点数";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2_当前设备设备积分扣除点数_成功】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_5 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_当前设备设备积分扣除点数_成功";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2_当前设备设备积分扣除点数_失败1_33】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_6 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_当前设备设备积分扣除点数_失败1_33";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2_当前设备设备积分扣除点数_失败2_33】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_7 = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_当前设备设备积分扣除点数_失败2_33";

        /// <summary>
        /// 【MLB设备号授权功能消费扣点提交积分V2异常】
        /// </summary>
        public const string Log_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_Exception = "Service_MLBUpLoadDeviceIdAuthorizeUsageRecordScoresV2_Exception_";

        /// <summary>
        /// 【MLB设备默认授权功能编号】
        /// </summary>
        public const string Log_MLBDeviceDefaultAuthorizationFuncIds = "Service_MLBDeviceDefaultAuthorizationFuncIds";

        /// <summary>
        /// 【MLB检查设备号】
        /// </summary>
        public const string Log_MLBCheckDeviceId = "Service_MLBCheckDeviceId";

        /// <summary>
        /// 【MLB检查设备号点数】
        /// </summary>
        public const string Log_MLBCheckDeviceIdPoints = "Service_MLBCheckDeviceIdPoints";

        /// <summary>
        /// 【MLB设备点钥匙】
        /// </summary>
        public const string Log_MLBDealerKeyAddPoints = "Service_MLBDealerKeyAddPoints";
        /// <summary>
        /// 【MLB设备点钥匙_增加次数】
        /// </summary>
        public const string Log_MLBDealerKeyAppendCounts = "Service_MLBDealerKeyAppendCounts";

        /// <summary>
        /// 【MLB检查设备号绑定】
        /// </summary>
        public const string Log_MLBCheckDeviceIdBind = "Service_MLBCheckDeviceIdBind";

        /// <summary>
        /// 【MLB查询功能设备未授权功能编号】
        /// </summary>
        public const string Log_MLBFindFuncDeviceIdAuthorizeNoFuncNumber = "Service_MLBFindFuncDeviceIdAuthorizeNoFuncNumber";

        /// <summary>
        /// 【MLB查询15次2功能设备未授权功能编号】
        /// </summary>
        public const string Log_MLBDefaultDeviceIdAuthorizeFuncNumber15Times3 = "Service_MLBDefaultDeviceIdAuthorizeFuncNumber15Times3";

        /// <summary>
        /// 【MLB默认设备授权功能编号】
        /// </summary>
        public const string Log_MLBDefaultDeviceIdAuthorize = "Service_MLBDefaultDeviceIdAuthorize";

        /// <summary>
        /// 【MLB查询功能模块集合】
        /// </summary>
        public const string Log_MLBFindFuncModuleList = "Service_MLBFindFuncModuleList";

        /// <summary>
        /// 【MLB查询设备号加密数据】
        /// </summary>
        public const string Log_MLBFindDeviceIdEncryptData = "Service_MLBFindDeviceIdEncryptData";

        /// <summary>
        /// 【MLB解析IP地址所属省市区域】
        /// </summary>
        public const string Log_MLBAnalysisIPAddressArea = "Service_MLBAnalysisIPAddressArea";

        /// <summary>
        /// 【MLB检测设备号当前所在区域按终端配置最终轨迹并更新最终点数次数，并新增设备号授权记录*【Add_20180128】】
        /// </summary>
        public const string Log_MLBCheckDeviceAreaAndTrackByRegist = "Service_MLBCheckDeviceAreaAndTrackByRegist";

        /// <summary>
        /// 【MLB检测设备号当前所在区域按终端配置最终轨迹并更新最终点数次数，并新增设备号授权记录】
        /// </summary>
        public const string Log_MLBCheckDeviceIPAreaTrack = "Service_MLBCheckDeviceIPAreaTrack";

        /// <summary>
        /// 【MLB检查设备号已授权功能点数V2】
        /// </summary>
        public const string Log_MLBCheckDeviceIdPointsV2 = "Service_MLBCheckDeviceIdPointsV2";

        /// <summary>
        /// 【更新设备号授权点数次数记录】
        /// </summary>
        public const string Log_UpdateDeviceIdFinalPointsTimes = "Service_UpdateDeviceIdFinalPointsTimes";

        /// <summary>
        /// 【更新设备号授权点数次数记录】
        /// </summary>
        public const string Log_UpdateDeviceIdFinalPointsTimes_0 = "Service_UpdateDeviceIdFinalPointsTimes";

        /// <summary>
        /// 【更新设备号授权点数次数记录】
        /// </summary>
        public const string Log_UpdateDeviceIdFinalPointsTimes_1 = "Service_UpdateDeviceIdFinalPointsTimes";

        /// <summary>
        /// 【更新设备号授权点数次数记录】
        /// </summary>
        public const string Log_UpdateDeviceIdFinalPointsTimes_2 = "Service_UpdateDeviceIdFinalPointsTimes";


        /// <summary>
        /// 【更新设备号授权点数次数记录】
        /// </summary>
        public const string Log_UpdateDeviceIdFinalPointsTimes_3 = "Service_UpdateDeviceIdFinalPointsTimes";

        /// <summary>
        /// 【修改MLB设备区域并分配点数次数】
        /// </summary>
        public const string Log_MLBChangeDeviceArea = "Service_MLBChangeDeviceArea";

        /// <summary>
        /// 【重置或扣除点数次数】
        /// </summary>
        public const string Log_MLBResetPointsByType = "Service_MLBResetPointsByType";

        /// <summary>
        /// 【删除轨迹点时解绑设备】
        /// </summary>
        public const string Log_MLBDeleteDeviceTrajectoryIP = "Service_MLBDeleteDeviceTrajectoryIP";
        /// <summary>
        /// 【获取盒子设备区域加密数据接口】
        /// </summary>
        public const string Log_DeviceAreaEncryptedDataByBox = "Service_DeviceAreaEncryptedDataByBox";
        /// <summary>
        /// 【获取盒子设备充值加密数据接口】
        /// </summary>
        public const string Log_RechargeEncryptedDataByBox = "Service_RechargeEncryptedDataByBox";

        /// <summary>
        /// 【文件接口_文件_授权读取明细V2】
        /// </summary>
        public const string Log_UploadDeviceListV2 = "Service_UploadDeviceListV2";

        /// <summary>
        /// 【文件接口_文件_授权读取明细V2_后台JOB授权设备号_添加授权记录】
        /// </summary>
        public const string Log_UploadDeviceListV2_0 = "Service_UploadDeviceListV2_后台JOB授权设备号_添加授权记录";

        /// <summary>
        /// 【文件接口_文件_授权读取明细V2_后台JOB授权设备号_新增设备号最终点数次数记录】
        /// </summary>
        public const string Log_UploadDeviceListV2_1 = "Service_UploadDeviceListV2_后台JOB授权设备号_新增设备号最终点数次数记录";

        /// <summary>
        /// 【文件接口_文件_授权读取明细V2_后台JOB授权设备号_更新设备号最终点数次数记录前】
        /// </summary>
        public const string Log_UploadDeviceListV2_2 = "Service_UploadDeviceListV2_后台JOB授权设备号_更新设备号最终点数次数记录前";

        /// <summary>
        /// 【文件接口_文件_授权读取明细V2_后台JOB授权设备号_更新设备号最终点数次数记录后】
        /// </summary>
        public const string Log_UploadDeviceListV2_3 = "Service_UploadDeviceListV2_后台JOB授权设备号_更新设备号最终点数次数记录后";

        /// <summary>
        /// 【文件接口_文件_授权读取明细V2_后台JOB授权设备号_增加设备号授权点数次数记录】
        /// </summary>
        public const string Log_UploadDeviceListV2_4 = "Service_UploadDeviceListV2_后台JOB授权设备号_增加设备号授权点数次数记录";
        #endregion
        #region Int

        /// <summary>
        /// 【文件接口_文件_获取升级文件集合】
        /// </summary>
        public const string Log_FindUploadFiles = "Service_FindUploadFiles";

        /// <summary>
        /// 【文件接口_文件_上传升级文件】
        /// </summary>
        public const string Log_UploadFileDatas = "Service_UploadFileDatas";

        /// <summary>
        /// 【文件接口_文件_解绑用户【设备】】
        /// </summary>
        public const string Log_MLBUnBindUserDevice = "Service_MLBUnBindUserDevice";

        #endregion
        #region dealer-App
        /// <summary>
        /// 【注册经销商用户】
        /// </summary>
        public const string Log_MlbDealerAppService_RegisterDealerUser = "MlbDealerAppService_RegisterDealerUser";

        /// <summary>
        /// 【经销商用户登录】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerLogin = "MlbDealerAppService_DealerLogin";

        /// <summary>
        /// 【经销商用户登录成功】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerLogin_Success = "MlbDealerAppService_DealerLogin_Success";

        /// <summary>
        /// 【发送邮箱验证码成功】
        /// </summary>
        public const string Log_MlbDealerAppService_SendEMailCode_Success = "MlbDealerAppService_SendEMailCode_Success";

        /// <summary>
        /// 【获取审核状态未通过的经销商用户集合】
        /// </summary>
        public const string Log_MlbDealerAppService_FindUnauditedDealerUserList = "MlbDealerAppService_FindUnauditedDealerUserList";

        /// <summary>
        /// 【设置经销商用户登录新密码】
        /// </summary>
        public const string Log_MlbDealerAppService_SetDealerUserNewPassword = "MlbDealerAppService_SetDealerUserNewPassword";

        /// <summary>
        /// 【修改经销商登录等级】
        /// </summary>
        public const string Log_MlbDealerAppService_UpdateDealerUserVIP = "MlbDealerAppService_UpdateDealerUserVIP";

        /// <summary>
        /// 【将经销商用户遗志】
        /// </summary>
        public const string Log_MlbDealerAppService_DestroyDealerUserInfo = "MlbDealerAppService_DestroyDealerUserInfo";

        /// <summary>
        /// 【将经销商用户遗志_Success】
        /// </summary>
        public const string Log_MlbDealerAppService_DestroyDealerUserInfo_Success = "MlbDealerAppService_DestroyDealerUserInfo_Success";

        /// <summary>
        /// 【删除经销商用户成功】
        /// </summary>
        public const string Log_MlbDealerAppService_V_MLBDealerUser_DeleteDataById_Success = "MlbDealerAppService_V_MLBDealerUser_DeleteDataById_Success";

        /// <summary>
        /// 【经销商Token检测】
        /// </summary>
        public const string Log_MlbDealerAppService_IsTokenValid = "MlbDealerAppService_IsTokenValid";

        /// <summary>
        /// 【修改经销商用户信息】
        /// </summary>
        public const string Log_MlbDealerAppService_UpdateDealerUserInfo0 = "MlbDealerAppService_UpdateDealerUserInfo0";

        /// <summary>
        /// 【修改经销商用户信息】
        /// </summary>
        public const string Log_MlbDealerAppService_UpdateDealerUserInfo1 = "MlbDealerAppService_UpdateDealerUserInfo1";

        /// <summary>
        /// 【检测经销商用户各等级剩余点数次数】
        /// </summary>
        public const string Log_MlbDealerAppService_FindDealerUserBalance = "MlbDealerAppService_FindDealerUserBalance";

        /// <summary>
        /// 【查询设备号授权信息】
        /// </summary>
        public const string Log_MlbDealerAppService_FindMLBGoodsList = "MlbDealerAppService_FindMLBGoodsList";

        /// <summary>
        /// 【检测设备号有效性V1】
        /// </summary>
        public const string Log_MlbDealerAppService_CheckDeviceId = "MlbDealerAppService_CheckDeviceId";

        /// <summary>
        /// 【检测设备号有效性】
        /// </summary>
        public const string Log_MlbDealerAppService_CheckDeviceIdV2 = "MlbDealerAppService_CheckDeviceIdV2";

        /// <summary>
        /// 【修改经销商关系V2161216】
        /// </summary>
        public const string Log_MlbDealerAppService_UpdateDealerRelation = "MlbDealerAppService_UpdateDealerRelation";

        /// <summary>
        /// 【检测经销商关系】
        /// </summary>
        public const string Log_MlbDealerAppService_GetDealerRelation = "MlbDealerAppService_GetDealerRelation";

        /// <summary>
        /// 【经销商用户授权设备号功能点数次数】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes = "MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes";

        /// <summary>
        /// 【经销商授权设备号_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_0 = "MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_添加授权记录";

        /// <summary>
        /// 【经销商授权设备号_扣除VIP1经销商点数次数前】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_1 = "MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_扣除VIP1经销商点数次数前";

        /// <summary>
        /// 【经销商授权设备号_扣除VIP1经销商点数次数后】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_2 = "MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_扣除VIP1经销商点数次数后";

        /// <summary>
        /// 【经销商授权设备号_更新设备号最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_3 = "MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_更新设备号最终点数次数记录前";

        /// <summary>
        /// 【经销商授权设备号_更新设备号最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_4 = "MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_更新设备号最终点数次数记录后";

        /// <summary>
        /// 【经销商授权设备号_新增设备号最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_5 = "MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_新增设备号最终点数次数记录";

        /// <summary>
        /// 【经销商授权设备号_增加设备号授权点数次数记录】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_6 = "MlbDealerAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_增加设备号授权点数次数记录";

        /// <summary>
        /// 【获取经销商用户集合】
        /// </summary>
        public const string Log_MlbDealerAppService_FindDealerUserList = "MlbDealerAppService_FindDealerUserList";

        /// <summary>
        /// 【获取经销商用户集合V2】
        /// </summary>
        public const string Log_MlbDealerAppService_FindDealerUserListV2 = "MlbDealerAppService_FindDealerUserListV2";

        /// <summary>
        /// 【经销商用户授权经销商点数次数】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes = "MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes";

        /// <summary>
        /// 【经销商授权经销商_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_0 = "MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_添加授权记录";


        /// <summary>
        /// 【经销商授权经销商_更新经销商最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_1 = "MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_更新经销商最终点数次数记录前";

        /// <summary>
        /// 【经销商授权经销商_更新经销商最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_2 = "MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_更新经销商最终点数次数记录后";

        /// <summary>
        /// 【经销商授权经销商_新增经销商最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_3 = "MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_新增经销商最终点数次数记录";

        /// <summary>
        /// 【经销商授权经销商_扣除VIP1经销商点数次数前】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_4 = "MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_扣除VIP1经销商点数次数前";

        /// <summary>
        /// 【经销商授权经销商_扣除VIP1经销商点数次数后】
        /// </summary>
        public const string Log_MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_5 = "MlbDealerAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_扣除VIP1经销商点数次数后";

        /// <summary>
        /// 【查询白盒经销商合作公司名称集合】
        /// </summary>
        public const string Log_MlbDealerAppService_FindWhiteBoxDeviceEncrypt = "MlbDealerAppService_FindWhiteBoxDeviceEncrypt";

        /// <summary>
        /// 【管理员授权设备号功能点数次数】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes = "MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes";

        /// <summary>
        /// 【管理员授权设备号_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_0 = "MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_添加授权记录";

        /// <summary>
        /// 【管理员授权设备号_更新设备号最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_1 = "MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_更新设备号最终点数次数记录前";

        /// <summary>
        /// 【管理员授权设备号_更新设备号最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_2 = "MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_更新设备号最终点数次数记录后";

        /// <summary>
        /// 【管理员授权设备号_新增设备号最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_3 = "MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_新增设备号最终点数次数记录";

        /// <summary>
        /// 【管理员授权设备号_增加设备号授权点数次数记录】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_4 = "MlbDealerAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_增加设备号授权点数次数记录";

        /// <summary>
        /// 【管理员授权经销商点数次数】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes = "MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes";

        /// <summary>
        /// 【管理员授权经销商_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes_0 = "MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_添加授权记录";

        /// <summary>
        /// 【管理员授权经销商_更新经销商最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes_1 = "MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_更新经销商最终点数次数记录前";

        /// <summary>
        /// 【管理员授权经销商_更新经销商最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes_2 = "MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_更新经销商最终点数次数记录后";

        /// <summary>
        /// 【管理员授权经销商_新增经销商最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes_3 = "MlbDealerAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_新增经销商最终点数次数记录";

        /// <summary>
        /// 【查询系统app配置】
        /// </summary>
        public const string Log_MlbDealerAppService_FindSysApp = "MlbDealerAppService_FindSysApp";

        /// <summary>
        /// 【查询所有的功能模块集合】
        /// </summary>
        public const string Log_MlbDealerAppService_TEMP_FindAllFuncModuleList = "MlbDealerAppService_TEMP_FindAllFuncModuleList";

        /// <summary>
        /// 【查询快速授权的设备ID】
        /// </summary>
        public const string Log_MlbDealerAppService_TEMP_FindDeviceId = "MlbDealerAppService_TEMP_FindDeviceId";

        /// <summary>
        /// 【设备号快速授权点数次数】
        /// </summary>
        public const string Log_MlbDealerAppService_TEMP_UploadDeviceIdAuthorizePoint = "MlbDealerAppService_TEMP_UploadDeviceIdAuthorizePoint";

        #endregion
        #region dealer-APP内部

        /// <summary>
        /// 【查询所有的功能模块集合】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_TEMP_FindAllFuncModuleList = "MlbDealerNeiAppService_TEMP_FindAllFuncModuleList";

        /// <summary>
        /// 【查询快速授权的设备ID】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_TEMP_FindDeviceId = "MlbDealerNeiAppService_TEMP_FindDeviceId";

        /// <summary>
        /// 【设备号快速授权点数次数】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_TEMP_UploadDeviceIdAuthorizePoint = "MlbDealerNeiAppService_TEMP_UploadDeviceIdAuthorizePoint";

        /// <summary>
        /// 【注册经销商用户】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_RegisterDealerUser = "MlbDealerNeiAppService_RegisterDealerUser";

        /// <summary>
        /// 【经销商用户登录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerLogin = "MlbDealerNeiAppService_DealerLogin";

        /// <summary>
        /// 【经销商用户登录成功】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerLogin_Success = "MlbDealerNeiAppService_DealerLogin_Success";

        /// <summary>
        /// 【获取审核状态未通过的经销商用户集合】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_FindUnauditedDealerUserList = "MlbDealerNeiAppService_FindUnauditedDealerUserList";

        /// <summary>
        /// 【设置经销商用户登录新密码】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_SetDealerUserNewPassword = "MlbDealerNeiAppService_SetDealerUserNewPassword";

        /// <summary>
        /// 【修改经销商登录等级】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_UpdateDealerUserVIP = "MlbDealerNeiAppService_UpdateDealerUserVIP";

        /// <summary>
        /// 【将经销商用户遗志】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DestroyDealerUserInfo = "MlbDealerNeiAppService_DestroyDealerUserInfo";

        /// <summary>
        /// 【将经销商用户遗志_Success】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DestroyDealerUserInfo_Success = "MlbDealerNeiAppService_DestroyDealerUserInfo_Success";

        /// <summary>
        /// 【经销商Token检测】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_IsTokenValid = "MlbDealerNeiAppService_IsTokenValid";

        /// <summary>
        /// 【修改经销商用户信息】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_UpdateDealerUserInfo0 = "MlbDealerNeiAppService_UpdateDealerUserInfo0";

        /// <summary>
        /// 【修改经销商用户信息】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_UpdateDealerUserInfo1 = "MlbDealerNeiAppService_UpdateDealerUserInfo1";

        /// <summary>
        /// 【检测经销商用户各等级剩余点数次数】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_FindDealerUserBalance = "MlbDealerNeiAppService_FindDealerUserBalance";

        /// <summary>
        /// 【查询设备号授权信息】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_FindMLBGoodsList = "MlbDealerNeiAppService_FindMLBGoodsList";

        /// <summary>
        /// 【检测设备号有效性V1】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_CheckDeviceId = "MlbDealerNeiAppService_CheckDeviceId";

        /// <summary>
        /// 【检测设备号有效性】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_CheckDeviceIdV2 = "MlbDealerNeiAppService_CheckDeviceIdV2";

        /// <summary>
        /// 【修改经销商关系V2161216】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_UpdateDealerRelation = "MlbDealerNeiAppService_UpdateDealerRelation";

        /// <summary>
        /// 【检测经销商关系】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_GetDealerRelation = "MlbDealerNeiAppService_GetDealerRelation";

        /// <summary>
        /// 【经销商用户授权设备号功能点数次数】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes";

        /// <summary>
        /// 【经销商授权设备号_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_0 = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_添加授权记录";

        /// <summary>
        /// 【经销商授权设备号_扣除VIP1经销商点数次数前】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_1 = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_扣除VIP1经销商点数次数前";

        /// <summary>
        /// 【经销商授权设备号_扣除VIP1经销商点数次数后】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_2 = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_扣除VIP1经销商点数次数后";

        /// <summary>
        /// 【经销商授权设备号_更新设备号最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_3 = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_更新设备号最终点数次数记录前";

        /// <summary>
        /// 【经销商授权设备号_更新设备号最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_4 = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_更新设备号最终点数次数记录后";

        /// <summary>
        /// 【经销商授权设备号_新增设备号最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_5 = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_新增设备号最终点数次数记录";

        /// <summary>
        /// 【经销商授权设备号_增加设备号授权点数次数记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_6 = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_经销商授权设备号_增加设备号授权点数次数记录";

        /// <summary>
        /// 【检测计步值不合法】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_7 = "MlbDealerNeiAppService_DealerUserAuthorizeDeviceIdGoodsPointsTimes_检测计步值不合法";

        /// <summary>
        /// 【更新MLB指令到设备号】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_CmdUpdateCheckToDeviceId = "MlbDealerNeiAppService_CmdUpdateCheckToDeviceId_检测计步值数据";

        /// <summary>
        /// 【获取经销商用户集合】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_FindDealerUserList = "MlbDealerNeiAppService_FindDealerUserList";

        /// <summary>
        /// 【获取经销商用户集合V2】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_FindDealerUserListV2 = "MlbDealerNeiAppService_FindDealerUserListV2";

        /// <summary>
        /// 【经销商用户授权经销商点数次数】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes = "MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes";

        /// <summary>
        /// 【经销商授权经销商_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_0 = "MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_添加授权记录";


        /// <summary>
        /// 【经销商授权经销商_更新经销商最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_1 = "MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_更新经销商最终点数次数记录前";

        /// <summary>
        /// 【经销商授权经销商_更新经销商最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_2 = "MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_更新经销商最终点数次数记录后";

        /// <summary>
        /// 【经销商授权经销商_新增经销商最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_3 = "MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_新增经销商最终点数次数记录";

        /// <summary>
        /// 【经销商授权经销商_扣除VIP1经销商点数次数前】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_4 = "MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_扣除VIP1经销商点数次数前";

        /// <summary>
        /// 【经销商授权经销商_扣除VIP1经销商点数次数后】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_5 = "MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_经销商授权经销商_扣除VIP1经销商点数次数后";

        /// <summary>
        /// 【检测计步值不合法】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_6 = "MlbDealerNeiAppService_DealerUserAuthorizeDealerUserGoodsPointsTimes_检测计步值不合法";

        /// <summary>
        /// 【查询白盒经销商合作公司名称集合】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_FindWhiteBoxDeviceEncrypt = "MlbDealerNeiAppService_FindWhiteBoxDeviceEncrypt";

        /// <summary>
        /// 【管理员授权设备号功能点数次数】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes = "MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes";

        /// <summary>
        /// 【管理员授权设备号_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_0 = "MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_添加授权记录";

        /// <summary>
        /// 【管理员授权设备号_更新设备号最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_1 = "MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_更新设备号最终点数次数记录前";

        /// <summary>
        /// 【管理员授权设备号_更新设备号最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_2 = "MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_更新设备号最终点数次数记录后";

        /// <summary>
        /// 【管理员授权设备号_新增设备号最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_3 = "MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_新增设备号最终点数次数记录";

        /// <summary>
        /// 【管理员授权设备号_增加设备号授权点数次数记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_4 = "MlbDealerNeiAppService_AdminUserAuthorizeDeviceIdGoodsPointsTimes_管理员授权设备号_增加设备号授权点数次数记录";

        /// <summary>
        /// 【管理员授权经销商点数次数】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes = "MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes";

        /// <summary>
        /// 【管理员授权经销商_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes_0 = "MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_添加授权记录";

        /// <summary>
        /// 【管理员授权经销商_更新经销商最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes_1 = "MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_更新经销商最终点数次数记录前";

        /// <summary>
        /// 【管理员授权经销商_更新经销商最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes_2 = "MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_更新经销商最终点数次数记录后";

        /// <summary>
        /// 【管理员授权经销商_新增经销商最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes_3 = "MlbDealerNeiAppService_AdminUserAuthorizeDealerUserGoodsPointsTimes管理员授权经销商_新增经销商最终点数次数记录";

        /// <summary>
        /// 【经销商钥匙增加点数V2】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBDealerKeyAddPointsV2 = "MlbDealerNeiAppService_MLBDealerKeyAddPointsV2";

        /// <summary>
        /// 【经销商钥匙增加点数V2_当前设备点数次数】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_0 = "MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_当前设备点数次数";

        /// <summary>
        /// 【经销商钥匙增加点数V2_经销商钥匙增加点数结果】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_1 = "MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_经销商钥匙增加点数结果";

        /// <summary>
        /// 【经销商钥匙增加点数V2_更新设备号最终点数次数记录前】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_2 = "MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_更新设备号最终点数次数记录前";

        /// <summary>
        /// 【经销商钥匙增加点数V2_更新设备号最终点数次数记录后】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_3 = "MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_更新设备号最终点数次数记录后";

        /// <summary>
        /// 【经销商钥匙增加点数V2_新增设备号最终点数次数记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_4 = "MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_新增设备号最终点数次数记录";

        /// <summary>
        /// 【经销商钥匙增加点数V2_增加设备号授权点数次数记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_5 = "MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_增加设备号授权点数次数记录";

        /// <summary>
        /// 【经销商钥匙增加点数V2_添加授权记录】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_6 = "MlbDealerNeiAppService_MLBDealerKeyAddPointsV2_添加授权记录";

        #endregion

        /// <summary>
        /// 【删除升级文件】
        /// </summary>
        public const string Log_V_MLBUploadFile_DeleteDataById = "Service_V_MLBUploadFile_DeleteDataById";

        /// <summary>
        /// 【修改MLB设备区域并分配点数次数_内部】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBChangeDeviceArea = "MlbDealerNeiAppService_MLBChangeDeviceArea_修改MLB设备区域并分配点数次数";


        /// <summary>
        /// 【修改MLB设备区域并分配点数次数_内部_MLBFinalPointsTimesInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_MLBFinalPointsTimesInfo = "Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBFinalPointsTimesInfo";

        /// <summary>
        /// 【修改MLB设备区域并分配点数次数_内部_MLBDeviceFactoryInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_MLBDeviceFactoryInfo = "Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBDeviceFactoryInfo";

        /// <summary>
        /// 【修改MLB设备区域并分配点数次数_内部_MLBDeviceIdAuthorizeUsageRecordInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_MLBDeviceIdAuthorizeUsageRecordInfo = "Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBDeviceIdAuthorizeUsageRecordInfo";

        /// <summary>
        /// 【修改MLB设备区域并分配点数次数_内部_MLBFuncDeviceIdAuthorizeInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_MLBFuncDeviceIdAuthorizeInfo = "Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBFuncDeviceIdAuthorizeInfo";

        /// <summary>
        /// 【修改MLB设备区域并分配点数次数_内部_MLBAuthorizeGoodsPointsTimesUsageRecordInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_MLBAuthorizeGoodsPointsTimesUsageRecordInfo = "Service_MLBChangeDeviceArea_DeleteMLBChangeDeviceAreaDatas_{0}_MLBAuthorizeGoodsPointsTimesUsageRecordInfo";

        /// <summary>
        /// 【重置或扣除点数次数_内部】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType = "MlbDealerNeiAppService_MLBResetPointsByType_重置或扣除点数次数";

        /// <summary>
        /// 【重置或扣除点数次数_ResetZero_内部_MLBFinalPointsTimesInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType_ResetZero_MLBDeviceResetZero_MLBFinalPointsTimesInfo = "MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceResetZero_ResetZero_{0}_MLBFinalPointsTimesInfo";

        /// <summary>
        /// 【重置或扣除点数次数_ResetZero_内部_MLBDeviceIdAuthorizeUsageRecordInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType_ResetZero_MLBDeviceResetZero_MLBDeviceIdAuthorizeUsageRecordInfo = "MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceResetZero_ResetZero_{0}_MLBDeviceIdAuthorizeUsageRecordInfo";

        /// <summary>
        /// 【重置或扣除点数次数_ResetZero_内部_MLBAuthorizeGoodsPointsTimesUsageRecordInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType_ResetZero_MLBDeviceResetZero_MLBAuthorizeGoodsPointsTimesUsageRecordInfo = "MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceResetZero_ResetZero_{0}_MLBAuthorizeGoodsPointsTimesUsageRecordInfo";

        /// <summary>
        /// 【重置或扣除点数次数_ResetZero_内部_MLBDeviceResetPointsLogInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType_ResetZero_MLBDeviceResetZero_MLBDeviceResetPointsLogInfo = "MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceResetZero_ResetZero_{0}_MLBDeviceResetPointsLogInfo";

        /// <summary>
        /// 【重置或扣除点数次数_DeductPoints_内部_MLBFinalPointsTimesInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType_DeductPoints_MLBDeviceDeductPoints_MLBFinalPointsTimesInfo_0 = "MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBFinalPointsTimesInfo_记录前";

        /// <summary>
        /// 【重置或扣除点数次数_DeductPoints_内部_MLBFinalPointsTimesInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType_DeductPoints_MLBDeviceDeductPoints_MLBFinalPointsTimesInfo_1 = "MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBFinalPointsTimesInfo_记录后";

        /// <summary>
        /// 【重置或扣除点数次数_DeductPoints_内部_MLBDeviceIdAuthorizeUsageRecordInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType_DeductPoints_MLBDeviceDeductPoints_MLBDeviceIdAuthorizeUsageRecordInfo = "MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBDeviceIdAuthorizeUsageRecordInfo";

        /// <summary>
        /// 【重置或扣除点数次数_DeductPoints_内部_MLBDeviceResetPointsLogInfo】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBResetPointsByType_DeductPoints_MLBDeviceDeductPoints_MLBDeviceResetPointsLogInfo = "MlbDealerNeiAppService_MLBResetPointsByType_MLBDeviceDeductPoints_DeductPoints_{0}_MLBDeviceResetPointsLogInfo";

        /// <summary>
        /// 【MLB检查设备号已授权功能点数V2_0_内部】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBCheckDeviceIdPointsV2_0 = "MlbDealerNeiAppService_MLBCheckDeviceIdPointsV2_0";

        /// <summary>
        /// 【MLB检查设备号已授权功能点数V2_1_内部】
        /// </summary>
        public const string Log_MlbDealerNeiAppService_MLBCheckDeviceIdPointsV2_1 = "MlbDealerNeiAppService_MLBCheckDeviceIdPointsV2_1";
    }
}

namespace Common
{
    /// <summary>
    /// MLB远程升级服务
    /// </summary>
    public static class MlbToolServiceString
    {
        /// <summary>
        /// 通过car_vin_check查询返回的FindMlbCsCodeResult里面的KeyMlb1数据 保存到日志文件里
        /// </summary>
        public const string Log_FindMlbCsCodeKey = "MlbToolService_FindMlbCsCodeKey";

        /// <summary>
        /// 上传成功或者上传失败的DeviceID 和Vin数据 保存到日志文件里
        /// </summary>
        public const string Log_UploadMlbDeviceIdVin = "MlbToolService_UploadMlbDeviceIdVin";

        /// <summary>
        /// 通过car_vin_check查询返回的FindMlbCsCodeResult里面的KeyMlb1数据 保存到日志文件里
        /// </summary>
        public const string Log_MlbToolNeiService_FindMlbCsCodeKey = "MlbToolNeiService_FindMlbCsCodeKey";

        /// <summary>
        /// 上传成功或者上传失败的DeviceID 和Vin数据 保存到日志文件里
        /// </summary>
        public const string Log_MlbToolNeiService_UploadMlbDeviceIdVin = "MlbToolNeiService_UploadMlbDeviceIdVin";

        /// <summary>
        /// 通过car_vin_check查询返回的FindMlbCsCodeResult里面的KeyMlb1数据 保存到日志文件里
        /// </summary>
        public const string Log_FindMlbCsCodeKeyV2 = "MlbToolService_FindMlbCsCodeKeyV2";

        /// <summary>
        /// 通过car_vin_check查询返回的FindMlbCsCodeResult里面的KeyMlb1数据 保存到日志文件里
        /// </summary>
        public const string Log_MlbToolNeiService_FindMlbCsCodeKeyV2 = "MlbToolNeiService_FindMlbCsCodeKeyV2";
    }
}

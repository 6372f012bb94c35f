namespace Common
{
    /// <summary>
    /// Keys of the SysSetInfo settings table, and the fixed FromDealerUserId of the upload job.
    /// </summary>
    public static class PublicSysSetKeyString
    {
        public const string SysSetKey_CurrentNeibu5CPojieServer = "CurrentNeibu5CPojieServer";

        /// <summary>
        /// Comma-separated NAS server addresses that take part in update downloads.
        /// </summary>
        public const string SysSetKey_AllowToSynchronNasServer = "AllowToSynchronNasServer";

        public const string SysSetKey_FromDealerUserId_UploadJobToDeviceId = "UploadJobToDeviceId";
    }
}

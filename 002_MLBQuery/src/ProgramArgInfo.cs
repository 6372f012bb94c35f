namespace MLBQuery
{
    public class ProgramArgInfo
    {
        public string DeviceId;
        public string ServerURL;
        public string BakServerURL;
        public string Language;
    }

    public class ProgramMainString
    {
        /// <summary>
        /// Shared by the whole process; null until Main assigns it.
        /// </summary>
        public static ProgramArgInfo ProgramArg { get; set; }
    }
}

namespace ModelJson
{
    /// <summary>
    /// The newest app on the server: its version number, where to download it and its size.
    /// </summary>
    public class AppUpdateJsonInfo
    {
        public string Version { get; set; }

        public string UpdateAddress { get; set; }

        public string Size { get; set; }
    }
}

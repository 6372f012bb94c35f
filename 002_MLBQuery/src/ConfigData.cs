/*
 * Settings read from config.json; Program copies the upload and backup URLs.
 */
namespace MLBQuery
{
    public class ConfigData
    {
        public string upload_service_url { get; set; }

        public string bak_service_url { get; set; }
        public string wx_service_url { get; set; }
    }
}

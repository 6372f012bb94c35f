namespace Jalvatia.Common
{
    public static class PublicFileHelper
    {
        /// <summary>
        /// A stored file address ("~\upload\x.bin") as a URL path ("/upload/x.bin").
        /// </summary>
        public static string ReplaceFileAddress(string fileAddress)
        {
            return fileAddress.TrimStart('~').Replace('\\', '/');
        }
    }
}

/*
 * Data form of MLBUploadFilesInfo without Id and times, adding FileAddressV2 beside FileAddress.
 * As in the entity, Size stays a string and Version an int.
 */
using Jalvatia.CommonEnums;

namespace ModelJson
{
    /// <summary>
    /// 升级文件
    /// </summary>
    public class MLBUploadFilesJsonInfo
    {
        public UploadFileTypeEnum FileType { get; set; }

        public string OriginalName { get; set; }

        public string Suffix { get; set; }

        public string Size { get; set; }

        public string FileAddress { get; set; }

        public int Version { get; set; }

        public string Remark { get; set; }

        public string FileAddressV2 { get; set; }
    }
}

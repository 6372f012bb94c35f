/*
 * Entity in DBContainer.mLBUploadFilesInfos that describes one stored file: type, original name,
 * suffix, Size as text, address, integer Version and remark. MLBUploadFilesJsonInfo mirrors it and
 * adds FileAddressV2.
 */
using System;
using Jalvatia.CommonEnums;

namespace Model
{
    /// <summary>
    /// 上传的升级文件
    /// </summary>
    public class MLBUploadFilesInfo : SelectTimeRangeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public UploadFileTypeEnum FileType { get; set; }

        public string OriginalName { get; set; }

        public string Suffix { get; set; }

        public string Size { get; set; }

        public string FileAddress { get; set; }

        public int Version { get; set; }

        public string Remark { get; set; }
    }
}

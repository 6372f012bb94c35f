using System;
using System.ComponentModel.DataAnnotations.Schema;
using Common;
using Jalvatia.CommonEnums;

namespace Model
{
    /// <summary>
    /// 上传的升级文件
    /// </summary>
    public class MLBUploadFilesInfo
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

        /// <summary>
        /// 查询条件：创建时间范围，两者都填时才筛选
        /// </summary>
        [NotMapped]
        public string BeginTime { get; set; }

        [NotMapped]
        public string EndTime { get; set; }

        [NotMapped]
        public DateTime SelectBeginTime
        {
            get { return BeginTime.StringToSelectBeginTime(); }
        }

        [NotMapped]
        public DateTime SelectEndTime
        {
            get { return EndTime.StringToSelectEndTime(); }
        }
    }
}

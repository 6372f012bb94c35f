/*
 * Entity in DBContainer.mLBFuncDeviceIdAuthorizeUsageRecordInfos. Each row logs an
 * AuthorizationTimes amount for a DeviceId and FuncNumber and tags it with an
 * MLBFuncDeviceIdAuthorizeTypeEnum kind. It inherits the unmapped date filter, so it serves as
 * both the row and the filter for IMLBFuncDeviceIdAuthorizeUsageRecordInfoDal.AddData and
 * GetDataByPage.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Model
{
    /// <summary>
    /// 设备号功能授权使用记录：正数授权，负数扣点
    /// </summary>
    public class MLBFuncDeviceIdAuthorizeUsageRecordInfo : SelectTimeRangeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string DeviceId { get; set; }

        public int FuncNumber { get; set; }

        public int AuthorizationTimes { get; set; }

        public MLBFuncDeviceIdAuthorizeTypeEnum AuthorizationType { get; set; }

        public IsExpiredEnum IsExpired { get; set; }

        /// <summary>
        /// The module of FuncNumber, filled by the paged queries
        /// </summary>
        [NotMapped]
        public MLBFuncModuleInfo FuncModule { get; set; }
    }
}

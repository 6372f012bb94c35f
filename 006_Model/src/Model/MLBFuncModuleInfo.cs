/*
 * Entity in DBContainer.mLBFuncModuleInfos that describes one numbered function: its name, charge
 * flag, decimal Price and DeductionType. IMLBFuncModuleInfoDal looks rows up by string Id or by
 * int FuncNumber.
 */
using System;

namespace Model
{
    /// <summary>
    /// 功能模块
    /// </summary>
    public class MLBFuncModuleInfo : SelectTimeRangeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public int FuncNumber { get; set; }

        public string FuncModuleName { get; set; }

        public MLBFuncModuleIsChargeEnum IsCharge { get; set; }

        public decimal Price { get; set; }

        public DeductionTypeEnum DeductionType { get; set; }
    }
}

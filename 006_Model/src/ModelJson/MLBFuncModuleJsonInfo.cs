/*
 * Reduced view of MLBFuncModuleInfo without Id, times or Price. It is the list item of
 * IMLBFuncModuleInfoDal.TEMP_FindAllFuncModuleList.
 */
using Model;

namespace ModelJson
{
    /// <summary>
    /// 功能模块
    /// </summary>
    public class MLBFuncModuleJsonInfo
    {
        public int FuncNumber { get; set; }

        public string FuncModuleName { get; set; }

        public DeductionTypeEnum DeductionType { get; set; }

        public MLBFuncModuleIsChargeEnum IsCharge { get; set; }
    }
}

/*
 * Both the argument and the return of
 * IMLBFuncDeviceIdAuthorizeInfoDal.FindMLBFuncDeviceIdAuthorize. It copies the module fields
 * IsCharge and Price, and a deduction field spelled DeductionTyp.
 */
using System;
using Model;

namespace ModelJson
{
    /// <summary>
    /// 设备号功能授权查询与结果
    /// </summary>
    public class MLBFuncDeviceIdAuthorizeReturnJsonInfo
    {
        public string DeviceId { get; set; }

        public int FuncNumber { get; set; }

        public MLBFuncModuleIsChargeEnum IsCharge { get; set; }

        public decimal Price { get; set; }

        public DeductionTypeEnum DeductionTyp { get; set; }

        public int Points { get; set; }
    }
}

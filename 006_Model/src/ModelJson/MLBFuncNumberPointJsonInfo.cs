/*
 * List element of MLBUploadDeviceIdAuthorizePointJsonInfo and of
 * MLBDealerKeyAddPointsByFuncNumber.
 */
namespace ModelJson
{
    /// <summary>
    /// 功能编号与积分
    /// </summary>
    public class MLBFuncNumberPointJsonInfo
    {
        public int FuncNumber { get; set; }

        public int Points { get; set; }
    }
}

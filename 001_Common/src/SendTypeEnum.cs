namespace Common
{
    /// <summary>
    /// Each value is a one-byte send code. No member is 0, so a default or unset value names no
    /// member. Some names and numbers also appear in CmdTypeEnum (Type11, Type21 to Type28,
    /// TypeF6), but the two are separate types. A cast between them keeps only the number.
    /// </summary>
    public enum SendTypeEnum
    {

        #region 01 02 03 04 05

        /// <summary>
        /// 全通道使能
        /// </summary>
        Type01 = 0x01,
        /// <summary>
        /// 开启统一诊断
        /// </summary>
        Type02 = 0x02,
        /// <summary>
        /// 通用系统 -- 系统控制
        /// </summary>
        Type03 = 0x03,
        /// <summary>
        /// 第三方系统 -- 系统控制
        /// </summary>
        Type04 = 0x04,
        /// <summary>
        /// 短消息广播指令ID
        /// </summary>
        Type05 = 0x05,
        #endregion

        #region 10
        /// <summary>
        /// 双线 控制 VW
        /// </summary>
        Type11 = 0x11,
        #endregion

        #region 21 22 23 24 25 26 f6 27 28 
        /// <summary>
        /// 标准 DIAG 读数据
        /// </summary>
        Type21 = 0x21,
        /// <summary>
        /// UDS diagnostic (equal VWTP20)
        /// </summary>
        Type22 = 0x22,
        /// <summary>
        /// KWP2000 数据读取
        /// </summary>
        Type23 = 0x23,
        /// <summary>
        /// OSEK OMP NM 模式
        /// </summary>
        Type24 = 0x24,
        /// <summary>
        /// 宝马本地诊断 数据读取
        /// </summary>
        Type25 = 0x25,
        /// <summary>
        /// KWP71 数据读取
        /// </summary>
        Type26 = 0x26,
        /// <summary>
        /// Key Baton 模式
        /// </summary>
        TypeF6 = 0xF6,
        /// <summary>
        /// ISO15765 数据读取
        /// </summary>
        Type27 = 0x27,
        /// <summary>
        /// ISO11989 数据读取
        /// </summary>
        Type28 = 0x28,
        #endregion

        #region 31 32 33
        /// <summary>
        /// 未知
        /// </summary>
        Type31 = 0x31,
        /// <summary>
        /// 未知
        /// </summary>
        Type32 = 0x32,
        /// <summary>
        /// 未知
        /// </summary>
        Type33 = 0x33
        #endregion

    }
}

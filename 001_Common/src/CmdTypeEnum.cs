namespace Common
{
    /// <summary>
    /// Each value is the command byte itself, and every value fits in one byte (0x00 to 0xFF), so a
    /// cast to byte keeps it intact. Type00 is 0, which is also the default of an unset field of
    /// this type. Members are grouped by region, not sorted, so TypeF6 sits among the 0x2X codes.
    /// </summary>
    public enum CmdTypeEnum
    {
        /// <summary>
        /// 主程序 ECU 升级
        /// </summary>
        Type81 = 0x81,
        /// <summary>
        /// 通用系统 -- 主机调试 
        /// </summary>
        Type82 = 0x82,
        /// <summary>
        /// 仅数据透传接口，透传数据不做协议解析，以下用户自定义
        /// </summary>
        Type83 = 0x83,
        /// <summary>
        /// 通用系统 -- 系统控制；白盒设备数据解密控制
        /// </summary>
        Type84 = 0x84,
        /// <summary>
        /// 读取ECU APPA (完整数据无换行)
        /// </summary>
        Type85 = 0x85,

        #region MQB架子
        /// <summary>
        /// CAN  A
        /// </summary>
        Type01 = 0x01,
        /// <summary>
        /// CAN  BD
        /// </summary>
        Type00 = 0x00,
        #endregion

        #region 车辆ID不同  0x50  0x51  0x52
        /// <summary>
        /// 白盒密钥分发指令
        /// </summary>
        Type50 = 0x50,
        /// <summary>
        /// 预留
        /// </summary>
        Type51 = 0x51,
        /// <summary>
        /// 通用系统ID-- 白盒解密密钥发送
        /// </summary>
        Type52 = 0x52,
        #endregion

        #region 写数据
        /// <summary>
        /// 0xFF is the largest one-byte value, and no other member here shares it.
        /// </summary>
        TypeEnd = 0xFF,
        #endregion

        #region 10
        /// <summary>
        /// 全通道使能
        /// </summary>
        Type11 = 0x11,
        #endregion

        #region 21 22 23 24 25 26
        /// <summary>
        /// 标准 DIAG 读数据
        /// </summary>
        Type21 = 0x21,
        /// <summary>
        /// UDS_大众 诊断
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
        /// 宝马生产诊断 数据读取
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
    }
}

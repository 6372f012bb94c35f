namespace Common
{
    /// <summary>
    /// 使用连接USB的串口时 开启还是关闭
    /// 主要是连接网线的时候会做点特殊处理 当使用连接USB的串口时 点击开启或者关闭网线按钮的时候
    /// 我们需要知道是要开启网线连接  还是要开启UASB连接
    /// </summary>
    public enum OpenSerialPortEnum
    {
        /// <summary>
        /// 开启
        /// </summary>
        Open = 0,
        /// <summary>
        /// 关闭
        /// </summary>
        Close = 1,
    }
}

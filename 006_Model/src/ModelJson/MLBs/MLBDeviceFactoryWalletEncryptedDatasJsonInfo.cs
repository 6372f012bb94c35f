/*
 * Splits a hexadecimal wallet string at fixed offsets in its only constructor, so every instance
 * is built from such a string and then holds the parsed fields.
 */
using System;

namespace ModelJson.MLBs
{
    /// <summary>
    /// 设备号钱包明文（十六进制）：设备号16位 + 中国次数、点数、国外次数各8位 + 充值次数
    /// </summary>
    public class MLBDeviceFactoryWalletEncryptedDatasJsonInfo
    {
        public const int DeviceIdLength = 16;

        public MLBDeviceFactoryWalletEncryptedDatasJsonInfo(string walletDatas)
        {
            DeviceId = walletDatas.Substring(0, DeviceIdLength);
            // Characters 16–23, 24–31 and 32–39 are each read as 8 hex digits, which always fit a
            // uint. For example, "0000001E" at offset 16 gives FinalChinaTimes 30. A string
            // shorter than 40 characters makes Substring throw, and a non-hex digit makes Convert
            // throw.
            FinalChinaTimes = Convert.ToUInt32(walletDatas.Substring(DeviceIdLength, 8), 16);
            FinalPoints = Convert.ToUInt32(walletDatas.Substring(DeviceIdLength + 8, 8), 16);
            FinalAbroadTimes = Convert.ToUInt32(walletDatas.Substring(DeviceIdLength + 16, 8), 16);
            // Takes everything from character 40 onward. A string of exactly 40 characters leaves
            // this empty.
            RechargeTimesString = walletDatas.Substring(DeviceIdLength + 24);
        }

        public string DeviceId { get; set; }

        public uint FinalChinaTimes { get; set; }

        public uint FinalPoints { get; set; }

        public uint FinalAbroadTimes { get; set; }

        public string RechargeTimesString { get; set; }
    }
}

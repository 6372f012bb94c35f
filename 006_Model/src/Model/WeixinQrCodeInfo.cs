/*
 * Entity in DBContainer.weixinQrCodeInfos that stores a picture path. Here IsDelete is a plain
 * bool, unlike the enum used on goods.
 */
using System;

namespace Model
{
    /// <summary>
    /// 微信二维码图片
    /// </summary>
    public class WeixinQrCodeInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public string PicUrlPath { get; set; }

        public bool IsDelete { get; set; }
    }
}

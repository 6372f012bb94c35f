/*
 * Declares create, read, list and edit operations for Weixin QR code records, a bulk change of
 * their delete flag, and two picture lookups.
 */
namespace IDal
{
    using Model;
    using System;
    using System.Linq;

    public interface IWeixinQrCodeInfoDal : IDisposable
    {
        int Create(WeixinQrCodeInfo entity);
        WeixinQrCodeInfo GetById(string id);
        IQueryable<WeixinQrCodeInfo> GetList();
        int Edit(WeixinQrCodeInfo entity);
        bool EditAllIsDelete();
        string GetMaxTimePicUrl();
        WeixinQrCodeInfo GetMaxTimePicUrlData();
    }
}

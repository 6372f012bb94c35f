using DbContexts;
using IDal;
using Model;
using System.Linq;

namespace Dal
{
    public class WeixinQrCodeInfoDal : IWeixinQrCodeInfoDal
    {
        public int Create(WeixinQrCodeInfo entity)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                uniteOfWork.Set<WeixinQrCodeInfo>().Add(entity);
                return uniteOfWork.SaveChanges();

            }
        }

        public WeixinQrCodeInfo GetById(string id)
        {
            using (DBContainer db = new DBContainer())
            {
                return db.weixinQrCodeInfos.SingleOrDefault(a => a.Id == id);
            }
        }

        public IQueryable<WeixinQrCodeInfo> GetList()
        {
            using (DBContainer db = new DBContainer())
            {
                return db.weixinQrCodeInfos.ToList().AsQueryable<WeixinQrCodeInfo>();
            }
        }

        public void Dispose()
        {
        }

        public int Edit(WeixinQrCodeInfo entity)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                WeixinQrCodeInfo wc = uniteOfWork.weixinQrCodeInfos.Where(q => q.Id == entity.Id).SingleOrDefault();
                if (wc != null)
                {
                    uniteOfWork.Set<WeixinQrCodeInfo>().Attach(wc);
                    uniteOfWork.Entry(wc).CurrentValues.SetValues(entity);
                    uniteOfWork.Entry(wc).State = System.Data.Entity.EntityState.Modified;
                }
                return uniteOfWork.SaveChanges();
            }
        }

        public bool EditAllIsDelete()
        {
            using (DBContainer q = new DBContainer())
            {
                var tempData = q.weixinQrCodeInfos.Where(a => a.IsDelete == true);
                if (tempData != null)
                {
                    foreach (var i in tempData)
                    {
                        i.IsDelete = false;
                        q.Set<WeixinQrCodeInfo>().Attach(i);
                        q.Entry(i).State = System.Data.Entity.EntityState.Modified;
                    }
                }
                return ((q.SaveChanges() > 0) ? true : false);
            }
        }

        /// <summary>
        /// 获取最近一条微信二维码图片路径
        /// </summary>
        /// <returns></returns>
        public string GetMaxTimePicUrl()
        {
            using (DBContainer db = new DBContainer())
            {
                return db.weixinQrCodeInfos.Where(a => a.IsDelete == false).OrderByDescending(a=>a.UpdateTime).Select(a=>a.PicUrlPath).FirstOrDefault();
            }
        }

        /// <summary>
        /// 获取最近一条微信图片数据
        /// </summary>
        /// <returns></returns>
        public WeixinQrCodeInfo GetMaxTimePicUrlData()
        {
            using (DBContainer db = new DBContainer())
            {
                return db.weixinQrCodeInfos.Where(a => a.IsDelete == false).OrderByDescending(a => a.UpdateTime).FirstOrDefault();
            }
        }
    }
}

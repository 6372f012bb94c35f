/*
 * Creates, reads and updates WeixinQrCodeInfo rows, with each method opening and disposing its own
 * DBContainer. Reads of the latest code skip rows with IsDelete set and order by UpdateTime.
 */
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
                // Returns the number of rows SaveChanges wrote.
                return uniteOfWork.SaveChanges();

            }
        }

        public WeixinQrCodeInfo GetById(string id)
        {
            using (DBContainer db = new DBContainer())
            {
                // SingleOrDefault returns null when no row matches and throws if more than one row
                // has this id.
                return db.weixinQrCodeInfos.SingleOrDefault(a => a.Id == id);
            }
        }

        public IQueryable<WeixinQrCodeInfo> GetList()
        {
            using (DBContainer db = new DBContainer())
            {
                // ToList loads every row before the context is disposed, so the returned
                // IQueryable works over memory, not the database.
                return db.weixinQrCodeInfos.ToList().AsQueryable();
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
                    // SetValues copies the matching property values of entity onto the loaded row;
                    // when no row has entity.Id, nothing changes and 0 is returned.
                    uniteOfWork.Entry(wc).CurrentValues.SetValues(entity);
                    uniteOfWork.Entry(wc).State = System.Data.Entity.EntityState.Modified;
                }
                return uniteOfWork.SaveChanges();
            }
        }

        public bool EditAllIsDelete()
        {
            using (DBContainer db = new DBContainer())
            {
                // Every row with IsDelete true is set back to false, and the result is false when
                // there were none.
                var tempData = db.weixinQrCodeInfos.Where(a => a.IsDelete);
                if (tempData != null)
                {
                    foreach (var item in tempData)
                    {
                        item.IsDelete = false;
                        db.Set<WeixinQrCodeInfo>().Attach(item);
                        db.Entry(item).State = System.Data.Entity.EntityState.Modified;
                    }
                }
                return db.SaveChanges() > 0;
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
                // Returns null when every row is deleted or the table is empty.
                return db.weixinQrCodeInfos.Where(a => !a.IsDelete).OrderByDescending(a=>a.UpdateTime).Select(a=>a.PicUrlPath).FirstOrDefault();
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
                return db.weixinQrCodeInfos.Where(a => !a.IsDelete).OrderByDescending(a => a.UpdateTime).FirstOrDefault();
            }
        }
    }
}

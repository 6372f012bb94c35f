/*
 * Reads and writes sysSetInfos key/value rows, opening a new DBContainer in each method.
 * GetSysValBySysKey returns a value by key. UpdateCurrentNeibu5CPojieServer stores an integer
 * under SysSetKey_CurrentNeibu5CPojieServer, updating the row if it exists and inserting it
 * otherwise.
 */
using Common;
using DbContexts;
using IDal;
using Model;
using System;
using System.Linq;

namespace Dal
{
    public class SysSetInfoDal : ISysSetInfoDal
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// 返回sysSetKey对应的
        /// </summary>
        /// <param name="sysKey"></param>
        /// <returns></returns>
        public string GetSysValBySysKey(string sysKey)
        {
            // Null both when the key is absent and when the stored SysVal is null.
            string reData = null;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                var model = uniteOfWork.sysSetInfos.FirstOrDefault(a => a.SysKey == sysKey);
                if (model != null)
                {
                    reData = model.SysVal;
                }
            }
            return reData;
        }

        /// <summary>
        /// 修改当前正在使用的服务器
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool UpdateCurrentNeibu5CPojieServer(int param)
        {
            bool reData = false;
            using (DBContainer entity = new DBContainer())
            {

                // Only the first row with this key is touched, because FirstOrDefault does not
                // reject duplicate keys.
                SysSetInfo model = entity.sysSetInfos
                .FirstOrDefault(a => a.SysKey == PublicSysSetKeyString.SysSetKey_CurrentNeibu5CPojieServer);
                if (model != null)
                {
                    // The value is stored as its decimal string, so 3 becomes "3".
                    model.SysVal = param.ToString();
                    entity.Set<SysSetInfo>().Attach(model);
                    entity.Entry(model).State = System.Data.Entity.EntityState.Modified;
                    reData = entity.SaveChanges() > 0;
                }
                else
                {
                    //添加
                    SysSetInfo tAdd = new SysSetInfo()
                    {
                        Id = Common.StringHelper.NewId(),
                        CreateTime = DateTime.Now,
                        SysKey = PublicSysSetKeyString.SysSetKey_CurrentNeibu5CPojieServer,
                        SysVal = param.ToString()
                    };
                    entity.Set<SysSetInfo>().Add(tAdd);
                    // The new row gets a fresh Id and CreateTime, and the result is true when
                    // SaveChanges reports that any row was written.
                    reData = entity.SaveChanges() > 0;
                }
            }
            return reData;
        }
    }
}

/*
 * Stores emailed verification codes and looks them up by address within a time window. AddData
 * inserts one row per sent code and keeps earlier ones. GetCodeByEmail returns the newest code
 * created for an exact email match in the last given minutes, so a newer code hides older ones on
 * lookup. Each method uses its own DBContainer.
 */
using Common;
using DbContexts;
using Jalvatia.Common;
using Model;
using System;
using System.Linq;

namespace Dal
{
    /// <summary>
    ///  类名：MLBEMailCodeInfoDal
    ///  说明：MLBEMailCodeInfoDal 
    /// </summary>
    public class MLBEMailCodeInfoDal : IDal.IMLBEMailCodeInfoDal
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// 通过邮箱查询Code
        /// </summary>
        /// <param name="email"></param>
        /// <param name="minutes"></param>
        /// <returns></returns>
        public string GetCodeByEmail(string email, int minutes)
        {
            string code = null;
            using (var uniteWork = new DBContainer())
            {
                // With minutes 10 at 12:00, codes created from 11:50 up to now qualify.
                var dtBeginTime = DateTime.Now.AddMinutes(-minutes);
                // Returns the code of the newest row in the window, or null when there is none.
                var emailCode = uniteWork.mLBEMailCodeInfos.Where(q => q.EMail == email && q.CreateTime >= dtBeginTime && q.CreateTime <= DateTime.Now).OrderByDescending(q => q.CreateTime).FirstOrDefault();
                // An expired or unknown email yields null rather than an empty string.
                if (emailCode != null)
                {
                    code = emailCode.Code;
                }
                return code;
            }
        }

        /// <summary>
        /// 发送验证邮箱成功后新增数据
        /// </summary>
        /// <param name="email"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool AddData(string email, string code)
        {
            bool status = false;
            using (var uniteWork = new DBContainer())
            {
                // CreateTime drives the window in GetCodeByEmail, so the new row counts from the
                // moment of this insert.
                var emailCode = new MLBEMailCodeInfo
                {
                    Id = Jalvatia.Common.MyCommonClass.NewTableId(),
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now,
                    EMail = email,
                    Code = code
                };
                uniteWork.Set<MLBEMailCodeInfo>().Add(emailCode);
                // True when SaveChanges reports at least one written row.
                status = uniteWork.SaveChanges() > 0;
            }
            return status;
        }
    }
}

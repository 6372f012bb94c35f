/*
 * Stores and pages uploaded file records, and picks the update package an app should download.
 * GetDataByPage filters through SelectDataByModel, writes the total count onto the PageDescriptor,
 * then returns one page ordered by UpdateTime. FindUploadFiles takes the highest version above the
 * caller's for a file type. It then builds a second download URL by probing the servers listed in
 * the sysSetInfos row under SysSetKey_AllowToSynchronNasServer. Servers are picked in turn through
 * a static counter that all instances and threads share, guarded by tempCheckServerCountLock.
 */
using Common;
using DbContexts;
using IDal;
using Jalvatia.Common;
using Jalvatia.CommonEnums;
using Model;
using ModelJson;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dal
{
    public class MLBUploadFilesInfoDal : IMLBUploadFilesInfoDal
    {
        /// <summary>
        /// 当前检查升级服务器的次数
        /// </summary>
        static int tempCheckServerCount = 0;
        /// <summary>
        /// Guards tempCheckServerCount; because the counter is static, a single static lock object
        /// has to serve all instances.
        /// </summary>
        private static readonly object tempCheckServerCountLock = new object();
        public void Dispose()
        {
        }

        public List<MLBUploadFilesInfo> GetDataByPage(MLBUploadFilesInfo model, PageDescriptor pageDescriptor)
        {

            using (DBContainer uniteOfWork = new DBContainer())
            {
                return GetDataModel(uniteOfWork, model, pageDescriptor);
            }
        }


        private List<MLBUploadFilesInfo> GetDataModel(DBContainer uniteOfWork, MLBUploadFilesInfo model, PageDescriptor pageDescriptor)
        {
            var query = SelectDataByModel(model, uniteOfWork);
            // The count is taken over the filtered query before Skip and Take, so RowCount is the
            // total of matching rows, not the size of the page.
            pageDescriptor.RowCount = query.Count();
            // PageIndex counts from zero: with PageIndex 2 and PageCount 10 the query skips 20
            // rows and returns rows 21 to 30, newest UpdateTime first.
            return query.OrderByDescending(q => q.UpdateTime).Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex).Take(pageDescriptor.PageCount).ToList();
        }

        private IQueryable<MLBUploadFilesInfo> SelectDataByModel(MLBUploadFilesInfo model, DBContainer uniteOfWork)
        {
            var reData = uniteOfWork.mLBUploadFilesInfos.Select(q => q);
            // The time filter applies only when both BeginTime and EndTime are non-blank; it
            // compares against SelectBeginTime and SelectEndTime, excluding the start and
            // including the end.
            if (!string.IsNullOrWhiteSpace(model.BeginTime) && !string.IsNullOrWhiteSpace(model.EndTime))
            {
                reData = reData.Where(q => q.CreateTime > model.SelectBeginTime && q.CreateTime <= model.SelectEndTime);
            }
            // UploadFileTypeEnum.Null means no filter on type.
            if (model.FileType != UploadFileTypeEnum.Null)
            {
                reData = reData.Where(q => q.FileType == model.FileType);
            }

            if (!string.IsNullOrWhiteSpace(model.Id))
            {
                reData = reData.Where(q => q.Id == model.Id);
            }

            if (!string.IsNullOrWhiteSpace(model.OriginalName))
            {
                // OriginalName matches as a substring, not as an exact name.
                reData = reData.Where(q => q.OriginalName.Contains(model.OriginalName));
            }
            return reData;
        }

        public ReturnResult AddData(MLBUploadFilesInfo model)
        {
            using (DBContainer uniteOfWork = new DBContainer())
            {
                // Id and both timestamps are overwritten here, so any values the caller set for
                // them are ignored.
                model.Id = MyCommonClass.NewTableId();
                model.CreateTime = model.UpdateTime = DateTime.Now;
                uniteOfWork.mLBUploadFilesInfos.Add(model);
                return uniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.Error;
            }
        }

        /// <summary>
        /// app端，根据文件类型获取高级会员文件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MLBUploadFilesJsonInfo FindUploadFiles(MLBUploadFilesJsonInfo model)
        {
            MLBUploadFilesJsonInfo rm = null;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                //文件类型查找升级数据
                var newestFile = uniteOfWork.mLBUploadFilesInfos.Where(q => q.FileType == model.FileType && q.Version > model.Version)
                    .OrderByDescending(q => q.Version).FirstOrDefault();

                if (newestFile != null)
                {
                    // FileAddress comes from the stored path through TrimStartBy('~'), while
                    // FileAddressV2 is null when no listed server answers the existence check.
                    rm = new MLBUploadFilesJsonInfo()
                        {
                            FileType = newestFile.FileType,
                            OriginalName = newestFile.OriginalName,
                            Suffix = newestFile.Suffix,
                            Size = newestFile.Size,
                            FileAddress = newestFile.FileAddress.TrimStartBy('~'),
                            Version = newestFile.Version,
                            Remark = newestFile.Remark,
                            FileAddressV2 = LoopCheckFileIsExists(uniteOfWork, PublicFileHelper.ReplaceFileAddress(newestFile.FileAddress))
                        };
                }
            }
            return rm;
        }

        /// <summary>
        /// 循环找到一个文件服务器可用的url升级地址
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <returns></returns>
        private string LoopCheckFileIsExists(DBContainer uniteOfWork, string fileUrl)
        {
            string reData = null;
            var availableServers = GetAllAllowToSynchronNasServer(uniteOfWork);
            if (availableServers != null && availableServers.Count > 0)
            {
                // The loop runs once per listed server, takes the next one from the shared
                // rotation on each pass, and stops at the first URL whose existence check
                // succeeds.
                for (int i = 0; i < availableServers.Count; i++)
                {
                    // Passing true selects the counter branch of GetRandomNumber, not the Random
                    // branch.
                    string serverUrl = GetRandomNumber(availableServers, true);
                    //检查路径
                    var tempUrl = string.Format("{0}/updata/WIN-FILESERVER/D/lorletia-updata{1}", serverUrl, fileUrl);

                    if (PublicRestSharpHelper.RestSharpCheckFileExists(tempUrl))
                    {
                        reData = tempUrl;
                        break;
                    }
                    else
                    {//如果遍历的一个文件路径没有找到，那么置空，继续走下一个服务器
                        reData = null;
                    }
                }
            }
            // Null when the server list is empty or when none of the probed URLs exists.
            return reData;
        }

        /// <summary>
        /// 获取允许升级的服务器列表
        /// </summary>
        /// <returns></returns>
        private List<string> GetAllAllowToSynchronNasServer(DBContainer uniteOfWork)
        {
            List<string> allData = new List<string>();

            //查找出那些服务器是允许参与到nas升级服务器的

            var allSysSetAllowToSynchronNasServerInfo = uniteOfWork.sysSetInfos
            .FirstOrDefault(a => a.SysKey == PublicSysSetKeyString.SysSetKey_AllowToSynchronNasServer);

            // A missing setting row yields an empty list, so LoopCheckFileIsExists returns null
            // without sending any request.
            if (allSysSetAllowToSynchronNasServerInfo != null)
            {
                // SysVal is split on commas, and each part becomes the server prefix of a probe
                // URL.
                allData.AddRange(allSysSetAllowToSynchronNasServerInfo.SysVal.SplitBy(','));
            }
            return allData;
        }

        /// <summary>
        /// 在现有可用地址中取一个
        /// </summary>
        /// <param name="datas"></param>
        /// <param name="isRandom"></param>
        /// <returns></returns>
        private string GetRandomNumber(List<string> datas, bool isRandom = true)
        {
            string reData = null;
            // When isRandom is false a random entry is chosen; when it is true, entries are taken
            // in rotation.
            if (!isRandom)
            {
                reData = datas[new Random().Next(datas.Count)];
            }
            else
            {
                // Requests share the counter, so the check, the read and the step are done together.
                lock (tempCheckServerCountLock)
                {
                    // Resetting on >= also covers a list that is shorter than on an earlier call.
                    // With 3 servers, counter 2 returns datas[2] and becomes 3, so the next call
                    // resets to 0 and returns datas[0].
                    if (tempCheckServerCount >= datas.Count)
                    {
                        tempCheckServerCount = 0;
                    }
                    reData = datas[tempCheckServerCount];
                    tempCheckServerCount++;
                }
            }

            return reData;
        }

        /// <summary>
        /// 根据文件Id删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ReturnResult DeleteDataById(string id)
        {
            // Stays Error when no row has this id.
            ReturnResult returnResult = ReturnResult.Error;
            using (DBContainer uniteOfWork = new DBContainer())
            {
                var model = uniteOfWork.mLBUploadFilesInfos.FirstOrDefault(q => q.Id == id);
                if (model != null)
                {
                    // The row is logged before removal, so its contents remain in the log after it
                    // is gone.
                    Common.Log4netHelper.Info(Common.JsonHelper.JsonStringAppendUnderline("Service_V_MLBUploadFile_DeleteDataById", model));
                    uniteOfWork.mLBUploadFilesInfos.Remove(model);
                    returnResult = uniteOfWork.SaveChanges() > 0 ? ReturnResult.成功 : ReturnResult.Error;
                }
            }
            return returnResult;
        }
    }
}

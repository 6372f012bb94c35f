/*
 * Reads and writes device upgrade rows and their linked express rows through a new DBContainer per
 * public call, and nothing is kept between calls. Adding writes an express row and an upgrade row
 * that share one generated Id, in a single SaveChanges. Paging filters upgrade rows, stores the
 * total in the page descriptor, then loads the express rows for that page and matches them in
 * memory by device id. Two update paths change only the upgrade status, remark, time and express
 * columns they name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IDal;
using DbContexts;
using ModelJson;
using Model;
using Jalvatia.Common;

namespace Dal
{
    public class UpgradeDeviceInfoDal : IUpgradeDeviceInfoDal
    {
        /// <summary>
        /// Empty because the class holds no context; every data method creates and disposes its own
        /// DBContainer.
        /// </summary>
        public void Dispose()
        {

        }

        /// <summary>
        /// Exact device id match, first row only; returns null when no row matches, and UpgradeType
        /// is not copied into the result.
        /// </summary>
        public HUUpgradeDeviceJsonInfo FindUpgradeDeviceId(string deviceId)
        {
            using (DBContainer dbClient = new DBContainer())
            {
                return dbClient.hUUpgradeDeviceInfos.Where(q => q.DeviceId == deviceId).Select(q => new HUUpgradeDeviceJsonInfo
                {
                    DeviceId = q.DeviceId,
                    UpgradeStatus = q.UpgradeStatus,
                    CreateTime = q.CreateTime,
                    UpdateTime = q.UpdateTime,
                    Remark = q.Remark
                }).FirstOrDefault();
            }
        }
        /// <summary>
        /// Changes the caller's object, giving it a new Id and timestamps, and adds an upgrade row
        /// with status 0 under that same Id, so the two rows can be found by either table's key.
        /// True when SaveChanges writes at least one row.
        /// </summary>
        public bool AddMlbUpgradeType0(HUExpressInfo jsonModel)
        {
            using (DBContainer dbClient = new DBContainer())
            {
                jsonModel.Id = MyCommonClass.NewTableId();
                // Chained assignment so CreateTime and UpdateTime hold the identical instant,
                // which the upgrade row then copies.
                jsonModel.CreateTime = jsonModel.UpdateTime = DateTime.Now;
                dbClient.Set<HUExpressInfo>().Add(jsonModel);

                HUUpgradeDeviceInfo upgradeDevice = new HUUpgradeDeviceInfo
                {
                    Id = jsonModel.Id,
                    CreateTime = jsonModel.CreateTime,
                    UpdateTime = jsonModel.UpdateTime,
                    DeviceId = jsonModel.DeviceId,
                    UpgradeStatus = 0,
                    UpgradeType = jsonModel.UpgradeType
                };
                dbClient.Set<HUUpgradeDeviceInfo>().Add(upgradeDevice);

                // Both inserts go out in this one call, so neither row is written alone when
                // saving fails.
                return dbClient.SaveChanges() > 0;
            }
        }

        /// <summary>
        /// Each upgrade row on the page is paired with the first express row that has the same
        /// device id, or with null when there is none. The page descriptor's RowCount is set as a
        /// side effect.
        /// </summary>
        public List<HUUpgradeDeviceExpressJsonInfo> GetDataByPage(HUUpgradeDeviceJsonInfo model, PageDescriptor pageDescriptor)
        {
            using (DBContainer dbClient = new DBContainer())
            {
                var list = new List<HUUpgradeDeviceExpressJsonInfo>();

                var data = GetDataModel(dbClient, model, pageDescriptor);
                // For a page with devices A, A, B this gives [A, B], so one express query covers
                // the whole page.
                var deviceIdList = data.Select(q => q.DeviceId).Distinct().ToList();

                // Runs on its own DBContainer, separate from dbClient, after the page has already
                // been read into a list.
                var expressList = GetExpressListByDeviceIdList(deviceIdList);

                foreach (var item in data)
                {
                    // Linear search per row, bounded by the page size and the express rows loaded
                    // for it.
                    var express = expressList.FirstOrDefault(q => q.DeviceId == item.DeviceId);
                    list.Add(new HUUpgradeDeviceExpressJsonInfo
                    {
                        UpgradeDeviceJson = new HUUpgradeDeviceJsonInfo
                        {
                            DeviceId = item.DeviceId,
                            UpgradeStatus = item.UpgradeStatus,
                            CreateTime = item.CreateTime,
                            UpdateTime = item.UpdateTime,
                            Remark = item.Remark
                        },
                        ExpressJson = express
                    });
                }

                return list;
            }
        }

        /// <summary>
        /// The filtered query runs twice: once to count all matches into RowCount, once to fetch a
        /// single page. Newest UpdateTime comes first. PageIndex is zero-based: PageCount 20 and
        /// PageIndex 2 skips 40 rows and returns rows 41 to 60.
        /// </summary>
        private List<HUUpgradeDeviceInfo> GetDataModel(DBContainer uniteOfWork, HUUpgradeDeviceJsonInfo model, PageDescriptor pageDescriptor)
        {
            var query = SelectDataByModel(model, uniteOfWork);
            pageDescriptor.RowCount = query.Count();
            return query.OrderByDescending(q => q.UpdateTime)
                .Skip(pageDescriptor.PageCount * pageDescriptor.PageIndex)
                .Take(pageDescriptor.PageCount)
                .ToList();
        }

        /// <summary>
        /// Builds the query without running it. A blank DeviceId means no device filter, otherwise
        /// the match is a case-insensitive substring. A negative UpgradeStatus or UpgradeType turns
        /// that filter off, so -1 returns every value.
        /// </summary>
        private IQueryable<HUUpgradeDeviceInfo> SelectDataByModel(HUUpgradeDeviceJsonInfo model, DBContainer uniteOfWork)
        {
            IQueryable<HUUpgradeDeviceInfo> query = uniteOfWork.hUUpgradeDeviceInfos.Select(q => q);

            if (!string.IsNullOrWhiteSpace(model.DeviceId))
            {
                query = query.Where(q => q.DeviceId.ToLower().Contains(model.DeviceId.ToLower()));
            }
            if (model.UpgradeStatus >= 0)
            {
                query = query.Where(q => q.UpgradeStatus == model.UpgradeStatus);
            }
            if (model.UpgradeType >= 0)
            {
                query = query.Where(q => q.UpgradeType == model.UpgradeType);
            }

            return query;
        }

        /// <summary>
        /// The list's Contains becomes a set-membership test in the query; an empty list returns no
        /// rows.
        /// </summary>
        private List<HUExpressJsonInfo> GetExpressListByDeviceIdList(List<string> deviceIdList)
        {
            using (DBContainer dbClient = new DBContainer())
            {
                return dbClient.hUExpressInfos.Where(q => deviceIdList.Contains(q.DeviceId))
                    .Select(q => new HUExpressJsonInfo
                    {
                        UpgradeType = q.UpgradeType,
                        DeviceId = q.DeviceId,
                        EMail = q.EMail,
                        Mobile = q.Mobile,
                        PhoneCode = q.PhoneCode,
                        ExpressAddress = q.ExpressAddress,
                        ExpressName = q.ExpressName,
                        ExpressNumber = q.ExpressNumber,
                        ExpressStatus = q.ExpressStatus,
                        ExpressUsername =q.ExpressUsername
                    }).ToList();
            }
        }

        /// <summary>
        /// The parameter is matched as a device id. With no upgrade row, a row is created only if
        /// the device exists in the factory table: an express row of type 1, status 1 and an
        /// upgrade row of status 1 sharing its Id. If the device is in neither table, nothing
        /// changes and the result is false.
        /// </summary>
        public bool ReWriteMlbDeviceIdUpgradeData(string param)
        {
            using (DBContainer dbClient = new DBContainer())
            {
                var upgradeDevice = dbClient.hUUpgradeDeviceInfos.FirstOrDefault(q => q.DeviceId == param);
                if (upgradeDevice == null)
                {
                    var factoryInfo = dbClient.mLBDeviceFactoryInfos.FirstOrDefault(q => q.DeviceId == param);
                    if (factoryInfo != null)
                    {
                        HUExpressInfo express = new HUExpressInfo
                        {
                            Id = MyCommonClass.NewTableId(),
                            CreateTime = DateTime.Now,
                            UpdateTime = DateTime.Now,
                            DeviceId = param,
                            UpgradeType = 1,
                            ExpressStatus = 1
                        };
                        dbClient.Set<HUExpressInfo>().Add(express);

                        HUUpgradeDeviceInfo huDevice = new HUUpgradeDeviceInfo
                        {
                            Id = express.Id,
                            CreateTime = express.CreateTime,
                            UpdateTime = express.UpdateTime,
                            DeviceId = express.DeviceId,
                            UpgradeStatus = 1,
                            UpgradeType = express.UpgradeType
                        };
                        dbClient.Set<HUUpgradeDeviceInfo>().Add(huDevice);
                    }
                }
                else
                {
                    // An existing row is set to status 1 whatever it held, and the new UpdateTime
                    // alone makes the save write a row.
                    upgradeDevice.UpgradeStatus = 1;
                    upgradeDevice.UpdateTime = DateTime.Now;
                    dbClient.Set<HUUpgradeDeviceInfo>().Attach(upgradeDevice);
                    // Only these two columns are flagged as modified for the update.
                    dbClient.Entry(upgradeDevice).Property(a => a.UpgradeStatus).IsModified = true;
                    dbClient.Entry(upgradeDevice).Property(a => a.UpdateTime).IsModified = true;
                }

                return dbClient.SaveChanges() > 0;
            }
        }

        /// <summary>
        /// Never inserts. An existing upgrade row gets the given status and remark. Both
        /// UpgradeDeviceJson and, for status 0 or 2, ExpressJson must be non-null or a
        /// NullReferenceException follows.
        /// </summary>
        public bool AddData(HUUpgradeDeviceExpressJsonInfo jsonModel)
        {
            using (DBContainer dbClient = new DBContainer())
            {
                var upgradeDevice = dbClient.hUUpgradeDeviceInfos.FirstOrDefault(q => q.DeviceId ==jsonModel.UpgradeDeviceJson.DeviceId);
                if (upgradeDevice != null)
                {
                    upgradeDevice.UpgradeStatus = jsonModel.UpgradeDeviceJson.UpgradeStatus;
                    upgradeDevice.Remark = jsonModel.UpgradeDeviceJson.Remark;
                    upgradeDevice.UpdateTime = DateTime.Now;
                    dbClient.Set<HUUpgradeDeviceInfo>().Attach(upgradeDevice);
                    dbClient.Entry(upgradeDevice).Property(a => a.UpgradeStatus).IsModified = true;
                    dbClient.Entry(upgradeDevice).Property(a => a.Remark).IsModified = true;
                    dbClient.Entry(upgradeDevice).Property(a => a.UpdateTime).IsModified = true;
                }

                // Only statuses 0 and 2 copy the express name and number onto the device's first
                // express row and set its ExpressStatus to 1; other statuses leave express data
                // alone.
                if (jsonModel.UpgradeDeviceJson.UpgradeStatus == 0 ||
                    jsonModel.UpgradeDeviceJson.UpgradeStatus == 2)
                {
                    var express = dbClient.hUExpressInfos.FirstOrDefault(q => q.DeviceId == jsonModel.UpgradeDeviceJson.DeviceId);
                    if (express != null)
                    {
                        express.ExpressName = jsonModel.ExpressJson.ExpressName;
                        express.ExpressNumber = jsonModel.ExpressJson.ExpressNumber;
                        express.ExpressStatus = 1;
                        express.UpdateTime = DateTime.Now;
                        dbClient.Set<HUExpressInfo>().Attach(express);
                        dbClient.Entry(express).Property(a => a.ExpressName).IsModified = true;
                        dbClient.Entry(express).Property(a => a.ExpressNumber).IsModified = true;
                        dbClient.Entry(express).Property(a => a.ExpressStatus).IsModified = true;
                        dbClient.Entry(express).Property(a => a.UpdateTime).IsModified = true;
                    }
                }

                // False when neither an upgrade row nor, for the express statuses, an express row
                // was found to change.
                return dbClient.SaveChanges() > 0;
            }
        }
    }
}

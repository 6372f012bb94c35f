/*
 * Reads and writes factory records that tie a DeviceId to a serial number and an area code, plus
 * one lookup of the newest track trajectory row. Lookups by a single DeviceId return the first
 * match or null. GetListByIds and the substring search return lists, and UploadDeviceList upserts
 * a batch with one SaveChanges. Each method uses its own DBContainer, and Dispose does nothing.
 */
namespace Dal
{
    using DbContexts;
    using IDal;
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    public class MLBDeviceFactoryInfoDal : IMLBDeviceFactoryInfoDal, IDisposable
    {
        /// <summary>
        /// The projection runs inside the query, so only these four fields are read; null when no
        /// row matches.
        /// </summary>
        public ModelJson.MLBDeviceFactoryJsonInfo GetDeviceFactoryInfo(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                return (from q in container.mLBDeviceFactoryInfos
                        where q.DeviceId == deviceId
                        select new MLBDeviceFactoryJsonInfo { AreaCode = q.AreaCode, DeviceId = q.DeviceId, CreateTime = q.CreateTime, DeviceSN = q.DeviceSN }).FirstOrDefault();
            }
        }

        /// <summary>
        /// Matches any DeviceId that contains the argument, so a short fragment can return many
        /// devices.
        /// </summary>
        public List<MLBDeviceFactoryInfo> GetAllMLBDeviceFactoryDatasByDeviceId(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                return (from q in container.mLBDeviceFactoryInfos
                        where q.DeviceId.Contains(deviceId)
                        select q).ToList();
            }
        }

        /// <summary>
        /// Returns the newest trajectory row by CreateTime, or null when the device has none.
        /// </summary>
        public MLBDeviceTrackTrajectoryInfo GetLastCountryByDeivceId(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                return (from q in container.mLBDeviceTrackTrajectoryInfos
                        where q.DeviceId == deviceId
                        orderby q.CreateTime descending
                        select q).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns exact matches for any DeviceId in the array; an empty array gives an empty list.
        /// </summary>
        public List<MLBDeviceFactoryInfo> GetListByIds(string[] ids)
        {
            using (DBContainer container = new DBContainer())
            {
                return (from q in container.mLBDeviceFactoryInfos
                        where ids.Contains(q.DeviceId)
                        select q).ToList();
            }
        }

        /// <summary>
        /// True when at least one factory row has exactly this DeviceId.
        /// </summary>
        public bool MLBCheckDeviceId(string param)
        {
            bool flag = false;
            using (DBContainer container = new DBContainer())
            {
                flag = (from q in container.mLBDeviceFactoryInfos
                        where q.DeviceId == param
                        select q).FirstOrDefault() != null;
            }
            return flag;
        }

        /// <summary>
        /// Loads every matching row into memory before projecting and taking the first; the result
        /// carries the same four fields as GetDeviceFactoryInfo.
        /// </summary>
        public ModelJson.MLBDeviceFactoryJsonInfo TEMP_FindDeviceId(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                return (from q in (from q in container.mLBDeviceFactoryInfos
                                   where q.DeviceId.Equals(deviceId)
                                   select q).ToList()
                        select new MLBDeviceFactoryJsonInfo { DeviceId = q.DeviceId, DeviceSN = q.DeviceSN, CreateTime = q.CreateTime, AreaCode = q.AreaCode }).FirstOrDefault();
            }
        }

        /// <summary>
        /// Upserts each item by DeviceId and saves them all at once, so the result is true if any
        /// row was written and false for an empty list. The lookup queries the database, not rows
        /// added earlier in the loop, so a DeviceId that repeats in the list and is absent from the
        /// table is inserted once per repeat.
        /// </summary>
        public bool UploadDeviceList(List<MLBDeviceFactoryJsonInfo> list)
        {
            bool flag = false;
            using (DBContainer container = new DBContainer())
            {
                foreach (MLBDeviceFactoryJsonInfo info in list)
                {
                    MLBDeviceFactoryInfo factoryInfo = (from q in container.mLBDeviceFactoryInfos
                                                  where q.DeviceId == info.DeviceId
                                                  select q).FirstOrDefault();
                    if (factoryInfo == null)
                    {
                        // Inserted rows keep the input CreateTime; only UpdateTime comes from the
                        // clock.
                        container.Set<MLBDeviceFactoryInfo>().Add(new MLBDeviceFactoryInfo { Id = MyCommonClass.NewTableId(), CreateTime = info.CreateTime, DeviceId = info.DeviceId, DeviceSN = info.DeviceSN, AreaCode = info.AreaCode, UpdateTime = DateTime.Now });
                        continue;
                    }
                    factoryInfo.DeviceSN = info.DeviceSN;
                    factoryInfo.AreaCode = info.AreaCode;
                    factoryInfo.CreateTime = info.CreateTime;
                    factoryInfo.UpdateTime = DateTime.Now;
                    container.Set<MLBDeviceFactoryInfo>().Attach(factoryInfo);
                    // Marking the whole entity Modified writes every column, not just the four set
                    // above.
                    container.Entry(factoryInfo).State = EntityState.Modified;
                }
                flag = container.SaveChanges() > 0;
            }
            return flag;
        }

        public void Dispose()
        {
        }
    }
}

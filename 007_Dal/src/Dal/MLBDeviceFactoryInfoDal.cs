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

    /// <summary>
    /// Each method opens and disposes its own DBContainer, so Dispose has nothing to release.
    /// </summary>
    public class MLBDeviceFactoryInfoDal : IMLBDeviceFactoryInfoDal, IDisposable
    {
        public ModelJson.MLBDeviceFactoryJsonInfo GetDeviceFactoryInfo(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                // First matching row projected in the query, or null.
                return (from q in container.mLBDeviceFactoryInfos
                        where q.DeviceId == deviceId
                        select new MLBDeviceFactoryJsonInfo { AreaCode = q.AreaCode, DeviceId = q.DeviceId, CreateTime = q.CreateTime, DeviceSN = q.DeviceSN }).FirstOrDefault<MLBDeviceFactoryJsonInfo>();
            }
        }

        public List<MLBDeviceFactoryInfo> GetAllMLBDeviceFactoryDatasByDeviceId(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                return (from q in container.mLBDeviceFactoryInfos
                        where q.DeviceId.Contains(deviceId)
                        select q).ToList<MLBDeviceFactoryInfo>();
            }
        }

        public MLBDeviceTrackTrajectoryInfo GetLastCountryByDeivceId(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                return (from q in container.mLBDeviceTrackTrajectoryInfos
                        where q.DeviceId == deviceId
                        orderby q.CreateTime descending
                        select q).FirstOrDefault<MLBDeviceTrackTrajectoryInfo>();
            }
        }

        public List<MLBDeviceFactoryInfo> GetListByIds(string[] ids)
        {
            using (DBContainer container = new DBContainer())
            {
                return (from q in container.mLBDeviceFactoryInfos
                        where ids.Contains(q.DeviceId)
                        select q).ToList<MLBDeviceFactoryInfo>();
            }
        }

        public bool MLBCheckDeviceId(string param)
        {
            bool flag = false;
            using (DBContainer container = new DBContainer())
            {
                flag = (from q in container.mLBDeviceFactoryInfos
                        where q.DeviceId == param
                        select q).FirstOrDefault<MLBDeviceFactoryInfo>() != null;
            }
            return flag;
        }

        public ModelJson.MLBDeviceFactoryJsonInfo TEMP_FindDeviceId(string deviceId)
        {
            using (DBContainer container = new DBContainer())
            {
                // Matching rows are loaded into memory first and projected after.
                return (from q in (from q in container.mLBDeviceFactoryInfos
                                   where q.DeviceId.Equals(deviceId)
                                   select q).ToList<MLBDeviceFactoryInfo>()
                        select new MLBDeviceFactoryJsonInfo { DeviceId = q.DeviceId, DeviceSN = q.DeviceSN, CreateTime = q.CreateTime, AreaCode = q.AreaCode }).FirstOrDefault<MLBDeviceFactoryJsonInfo>();
            }
        }

        public bool UploadDeviceList(List<MLBDeviceFactoryJsonInfo> list)
        {
            bool flag = false;
            using (DBContainer container = new DBContainer())
            {
                // The lookup queries the database, not pending additions. Two list entries with
                // the same new DeviceId are therefore both added.
                foreach (MLBDeviceFactoryJsonInfo info in list)
                {
                    MLBDeviceFactoryInfo info2 = (from q in container.mLBDeviceFactoryInfos
                                                  where q.DeviceId == info.DeviceId
                                                  select q).FirstOrDefault<MLBDeviceFactoryInfo>();
                    if (info2 == null)
                    {
                        container.Set<MLBDeviceFactoryInfo>().Add(new MLBDeviceFactoryInfo { Id = MyCommonClass.NewTableId(), CreateTime = info.CreateTime, DeviceId = info.DeviceId, DeviceSN = info.DeviceSN, AreaCode = info.AreaCode, UpdateTime = DateTime.Now });
                        continue;
                    }
                    info2.DeviceSN = info.DeviceSN;
                    info2.AreaCode = info.AreaCode;
                    // On update, CreateTime is replaced with the uploaded value.
                    info2.CreateTime = info.CreateTime;
                    info2.UpdateTime = DateTime.Now;
                    container.Set<MLBDeviceFactoryInfo>().Attach(info2);
                    container.Entry<MLBDeviceFactoryInfo>(info2).State = EntityState.Modified;
                }
                // A single SaveChanges for the whole list, so all rows are written together or
                // none. An empty list returns false.
                flag = container.SaveChanges() > 0;
            }
            return flag;
        }

        public void Dispose()
        {
        }
    }
}

namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface IMLBDeviceResetPointsLogInfoDal : IDisposable
    {
        List<MLBDeviceResetPointsLogViewJsonInfo> GetDataByPage(MLBDeviceResetPointsLogViewJsonInfo model, PageDescriptor pageDescriptor);
    }
}

/*
 * Contract with one paged read, where the view type is both the filter and the row type.
 */
namespace IDal
{
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBDeviceResetPointsLogInfoDal : IDisposable
    {
        List<MLBDeviceResetPointsLogViewJsonInfo> GetDataByPage(MLBDeviceResetPointsLogViewJsonInfo model, PageDescriptor pageDescriptor);
    }
}

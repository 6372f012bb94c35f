/*
 * Declares data access for uploaded file records: paging them, adding one, finding one from a
 * query model, and deleting one by id.
 */
namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBUploadFilesInfoDal : IDisposable
    {
        List<MLBUploadFilesInfo> GetDataByPage(MLBUploadFilesInfo model, PageDescriptor pageDescriptor);
        ReturnResult AddData(MLBUploadFilesInfo model);
        MLBUploadFilesJsonInfo FindUploadFiles(MLBUploadFilesJsonInfo model);
        ReturnResult DeleteDataById(string id);
    }
}

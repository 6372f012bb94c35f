/*
 * Contract over function module rows, read by string Id, by int FuncNumber, as a full combo list
 * or as a page.
 */
namespace IDal
{
    using Jalvatia.Common;
    using Model;
    using ModelJson;
    using System;
    using System.Collections.Generic;

    public interface IMLBFuncModuleInfoDal : IDisposable
    {
        List<MLBFuncModuleInfo> GetDataByPage(MLBFuncModuleInfo model, PageDescriptor pageDescriptor);
        /// <summary>
        /// Takes an int function number and answers with a bool.
        /// </summary>
        bool CheckFuncNumber(int param);
        ReturnResult AddData(MLBFuncModuleInfo model);
        MLBFuncModuleInfo GetDataById(string param);
        ReturnResult UpdateDataById(MLBFuncModuleInfo model);
        List<MLBFuncModuleInfo> GetAllDataByCombox();
        /// <summary>
        /// Like GetModelByFuncNumber, it takes an int and returns MLBFuncModuleInfo.
        /// </summary>
        MLBFuncModuleInfo GetFuncNumberDataById(int param);
        List<MLBFuncModuleJsonInfo> TEMP_FindAllFuncModuleList();
        MLBFuncModuleInfo GetModelByFuncNumber(int funcNumber);
    }
}

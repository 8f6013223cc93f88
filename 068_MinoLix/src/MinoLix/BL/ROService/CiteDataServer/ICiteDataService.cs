using System.Collections.Generic;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.CiteDataServer
{
    /// <summary>
    /// Cited archive data for reference fields.
    /// </summary>
    public interface ICiteDataService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// 获取单个被参照档案数据
        /// </summary>
        /// <param name="citeSourceFunId">被参照数据的功能代号</param>
        /// <param name="initiateField">发起参照方的字段名称(用于GNID上预置化)</param>
        /// <param name="initiateFunId">发起参照方的功能代号</param>
        /// <param name="keyValueXml">被参照集合数据对应的主键XML值</param>
        /// <param name="extFieldList">需要添加额外显示的字段信息</param>
        /// <param name="dataXml">返回的被参照数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetSingleCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValueXml, string extFieldList, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取单个被参照档案数据
        /// </summary>
        /// <param name="citeSourceFunId">被参照数据的功能代号</param>
        /// <param name="initiateField">发起参照方的字段名称(用于GNID上预置化)</param>
        /// <param name="initiateFunId">发起参照方的功能代号</param>
        /// <param name="keyValueXml">被参照集合数据对应的XML List</param>
        /// <param name="dataXml">返回的被参照数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetMoreCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValueXml, out string dataXml, out string errMsg);

        /// <summary>
        /// isOpen filters departments, and GetPositionData filters positions the same way.
        /// </summary>
        bool GetDeptData(bool isOpen, out string dataXml, out string errMsg);

        bool GetPositionData(bool isOpen, out string dataXml, out string errMsg);
    }
}

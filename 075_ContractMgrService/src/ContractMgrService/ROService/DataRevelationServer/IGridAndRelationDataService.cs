using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.DataRevelationServer
{
    /// <summary>
    /// A GUID identifies a prepared search. The paging methods take currentPage as input and return
    /// pageCount. No page size is passed. GetDataWithDataCount also returns the total row count in
    /// dataCount. keyFieldName returns the name of the key column in the returned data. GetTopData
    /// works from an XML configuration, while GetTopDataByGUID works from a search GUID. Both
    /// return at most TopCount rows. GetSearchTreeData returns the child nodes under parentValue,
    /// one level per call. funCode is typed int in one method and Int32 in others; these are the
    /// same type.
    /// </summary>
    public interface IGridAndRelationDataService : IROService
    {
        /// <summary>
        /// 获取查询字段，用于文本框的自动完成。结构为
        /// </summary>
        /// <param name="userCode"></param>userCode | tableName | originFieldList  <----->  当前的userCode | 当前的表名 | 当前的查询列的字段数据
        /// <param name="funCode"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        bool GetSearchFieldList(string userCode, Int32 funCode, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据GUID，以及指定的pageIndex, pageSize 获取详细数据(currentPage 当前页数;pageCount 返回总的页数；primaryField 返回数据集中关键字段名;dataXml返回数据)
        /// </summary>
        /// <param name="IGUID"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageCount"></param>
        /// <param name="primaryField"></param>
        /// <param name="dataXml"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool GetGridData(String GUID, Int32 currentPage, out Int32 pageCount, out string keyFieldName, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据GUID，以及指定的pageIndex, pageSize 获取详细数据(currentPage 当前页数;pageCount 返回总的页数；primaryField 返回数据集中关键字段名;dataXml返回数据)
        /// </summary>
        /// <param name="IGUID"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageCount"></param>
        /// <param name="primaryField"></param>
        /// <param name="dataXml"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool GetDataWithDataCount(String GUID, Int32 currentPage, out Int32 pageCount, out Int32 dataCount, out string keyFieldName, out string dataXml, out string errMsg);


        /// <summary>
        /// 根据功能ID, 当前页码，获取关联功能
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="iPage"></param>
        /// <param name="userCode"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetRelatingFunctionList(Int32 funCode, Int32 iPage, string userCode, string language, string execMode, string oper, string obj, out string dataXml, out string errMsg);

        /// <summary>
        /// 根具功能代号获取当前功能的模块基本数据
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetCurrentFuntionXml(Int32 funCode, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取明细表关连功能配置
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="detailRelationData"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetDetailRelationFunData(int funCode, string userCode, string language, out string detailRelationDataXml, out string errMsg);

        /// <summary>
        /// 获取当前Grid可操作的字段操作名列表
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="dataSetName"></param>
        /// <param name="outFieldItem"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool GetGridOperationFiledNameList(String formName, String dataSetName,string userCode, out string outFieldItem, out string errMsg);

        /// <summary>
        /// 获取当前grid的数据模型的
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="dataSetName"></param>
        /// <param name="captionXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetGridFieldCaption(string tableName, string language, out String captionXml, out string errMsg);

        /// <summary>
        /// 获取Grid下树模式的节点数据(主要是地址库的使用)
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="tableName"></param>
        /// <param name="parentValue"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSearchTreeData(Int32 funId, string tableName, string parentValue, out String dataXml, out string errMsg);

        /// <summary>
        /// 获取指点功能TOP列的数据
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="TopCount"></param>
        /// <param name="keyFieldName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTopData(String XmlConfig, Int32 TopCount, out string keyFieldName, out string dataXml, out string errMsg);

        /// <summary>
        /// 收藏夹数据查询  主要用于收藏夹数据的查询 
        /// </summary>
        /// <param name="GUID">GUID</param>
        /// <param name="dataXml">返回数据信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetCollectData(String GUID, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据具体是GUID获取最新的数据，按创建时间倒序排列
        /// </summary>
        /// <param name="strCondition"></param>
        /// <param name="TopCount"></param>
        /// <param name="strKeyFieldName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTopDataByGUID(String strGUID, Int32 TopCount, out string strKeyFieldName, out string dataXml, out string errMsg);

    }
}

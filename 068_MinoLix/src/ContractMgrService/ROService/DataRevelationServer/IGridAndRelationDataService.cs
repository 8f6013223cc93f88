using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.DataRevelationServer
{
    #region IGridAndRelationDataService 接口

    ///<summary>
    ///表单、相关数据的通信RO通信接口
    ///</summary>
    
    public interface IGridAndRelationDataService: IROService
    {

        /// <summary>
        /// 获取可选查询字段(MoreSearch.aspx.cs调用)
        /// </summary>
        /// <param name="userCode">操作人ID</param>
        /// <param name="funCode">功能ID</param>
        /// <param name="dataXml">返回的xml</param>
        /// <param name="errMsg">返回错误消息</param>
        /// <returns>操作成功返回true</returns>
        bool GetSearchFieldList(string userCode, int funCode, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取表单数据(RapidSearch.aspx.cs和RapidStaticSearch.aspx.cs调用)
        /// </summary>
        /// <param name="GUID">查询GUID</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="pageCount">返回总页</param>
        /// <param name="keyFieldName">返回表单主键</param>
        /// <param name="dataXml">返回表单数据</param>
        /// <param name="errMsg">返回错误消息</param>
        /// <returns>操作成功返回true</returns>
        bool GetGridData(string GUID, int currentPage, out int pageCount, out string keyFieldName, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取表单数据
        /// </summary>
        /// <param name="GUID">查询GUID</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="pageCount">返回总页</param>
        /// <param name="dataCount">返回行数</param>
        /// <param name="keyFieldName">返回表单主键</param>
        /// <param name="dataXml">返回表单数据</param>
        /// <param name="errMsg">返回错误消息</param>
        /// <returns>操作成功返回true</returns>
        bool GetDataWithDataCount(string GUID, int currentPage, out int pageCount, out int dataCount, out string keyFieldName, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取相关功能(UcGridCard.ascx.cs和ASPxGridViewSearch.cs调用)
        /// </summary>
        /// <param name="funCode">功能代码</param>
        /// <param name="iPage">当前页</param>
        /// <param name="userCode">人员ID</param>
        /// <param name="language">语种代码</param>
        /// <param name="execMode">执行模式</param>
        /// <param name="oper">操作方式</param>
        /// <param name="obj">客户端控件类型</param>
        /// <param name="dataXml">返回数据xml</param>
        /// <param name="errMsg">返回错误消息</param>
        /// <returns>操作成功返回true</returns>
        bool GetRelatingFunctionList(int funCode, int iPage, string userCode, string language, string execMode, string oper, string obj, out string dataXml, out string errMsg);


        
        /// <summary>
        /// 获取所有系统功能权限(EMRelatingFunType.cs和ASPxGridViewSearchWithExport.cs调用)
        /// </summary>
        /// <param name="funCode">功能ID</param>
        /// <param name="dataXml">返回数据Xml</param>
        /// <param name="errMsg">返回错误消息</param>
        /// <returns>操作成功返回true</returns>
        bool GetCurrentFuntionXml(int funCode,out string dataXml, out string errMsg);


        
        /// <summary>
        /// 获取关联功能(ASPxGridViewEditForm.cs调用)
        /// </summary>
        /// <param name="funCode">功能ID</param>
        /// <param name="userCode">人员ID</param>
        /// <param name="language">语言名</param>
        /// <param name="detailRelationDataXml">返回数据xml</param>
        /// <param name="errMsg">返回错误消息</param>
        /// <returns>操作成功返回true</returns>
        bool GetDetailRelationFunData(int funCode, string userCode, string language, out string detailRelationDataXml, out string errMsg);

        
        /// <summary>
        /// 获取排序、分组字段名
        /// </summary>
        /// <param name="formName">表单名！</param>
        /// <param name="dataSetName">DataSetName</param>
        /// <param name="userCode">usercode</param>
        /// <param name="outFieldItem">返回字段名称列表、IList对象xml<SchemaItem>、<LoadItem></param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetGridOperationFiledNameList(string formName, string dataSetName, string userCode, out string outFieldItem, out string errMsg);

        /// <summary>
        /// 获取表单字段的标题
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="language">语言</param>
        /// <param name="captionXml">返回标题xml</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetGridFieldCaption(string tableName, string language, out string captionXml, out string errMsg);


        #region 智能搜索
        /// <summary>
        /// 获取智能搜索树
        /// </summary>
        /// <param name="funId">功能Id</param>
        /// <param name="tableName">搜索字段的表名</param>
        /// <param name="parentValue">父节点值</param>
        /// <param name="dataXml">返回子结点结果集,结构：NodeXml<Node><Type></Type><Icon></Icon><Caption></Caption><SearchGUID></SearchGUID></Node></param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetSearchTreeData(int funId,string tableName,string parentValue,out string dataXml,out string errMsg);
        #endregion
        /// <summary>
        /// 获取快速查询表单
        /// </summary>
        /// <param name="XmlConfig">查询配置xml</param>
        /// <param name="TopCount">返回行数</param>
        /// <param name="keyFieldName">返回表单主键</param>
        /// <param name="dataXml">返回表单数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTopData(string XmlConfig,int TopCount,out string keyFieldName,out string dataXml, out string errMsg);
        #region 统计查询，统计表单
        /// <summary>
        /// Looks up cached statistics results by a saved query GUID rather than by a query XML;
        /// TopCount limits the rows returned and strKeyFieldName reports the key column so the
        /// client can address rows.
        /// </summary>
        bool GetTopDataByGUID(string strGUID, int TopCount, out string strKeyFieldName, out string dataXml, out string errMsg);
        #endregion
       
        #region<快 捷 汇 总>
        /// <param name="GUID">表单条件</param>
        /// <param name="dataXml">返回dataxml</param>
        /// <param name="errMsg">异常消息</param>
        /// <returns>操作成功或失败</returns>
        bool GetCollectData(string GUID, out string dataXml, out string errMsg);
        #endregion
    }

    #endregion
}

using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.BrasaVelService
{
    /// <summary>
    /// TransformReportService接口
    /// </summary> 
  public  interface IBrasaVelService:IROService
 {

        /// <summary>
        /// 获取分页报表数据（人员权限过滤）
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="schemaId">套打方案ID</param>
        /// <param name="searchGUID">查询GUID</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="dataXml">主表数据</param>
        /// <param name="detailXml">子表数据</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>      
        bool DSTransformByAuthority(int funId, int schemaId, string searchGUID,  int currentPage,
            out string dataXml, out string detailXml, out int pageCount, out string errMsg); 


        /// <summary>
        /// 获取分页报表数据
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="schemaId">套打方案ID</param>
        /// <param name="searchGUID">查询GUID</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="dataXml">主表数据</param>
        /// <param name="detailXml">子表数据</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>      
        bool DSTransform(int funId, int schemaId, string searchGUID, int currentPage,
            out string dataXml, out string detailXml, out int pageCount, out string errMsg); 

        /// <summary>
        /// 获取套打报表
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="schemaId">套打方案ID</param>
        /// <param name="searchGUID">查询GUID</param>
        /// <param name="templateName">模板名</param> 
        /// <param name="xlsData">文件二进制流</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>         
        bool GetTransformReport(int funId, int schemaId, string searchGUID, string templateName,
           out Binary xlsData, out string errMsg);      

        /// <summary>
        /// 获取套打报表（人员权限过滤）
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="schemaId">套打方案ID</param>
        /// <param name="searchGUID">查询GUID</param>
        /// <param name="templateName">模板名</param> 
        /// <param name="xlsData">文件二进制流</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>         
        bool GetTransformReportByAuthority( int funId, int schemaId, string searchGUID, string templateName,
            out Binary xlsData, out string errMsg); 



        /// <summary>
        /// 获取模板名称
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>模板名称，模板名称之间以“|”分割</returns>
        string GetTemplateNames(int funId, out string errMsg); 
    
        /// <summary>
        /// 获取套打方案
        /// </summary>
        /// <param name="funID">功能ID</param>
        /// <param name="usePurpose">报表套打</param>
        /// <param name="dataXml">返回值：XML格式的套打方案</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetSchemas(int funID,string usePurpose, out string dataXml, out string errMsg);

    }
}

/*
 * Exposes common data lookups by passing each call to a remote service object fetched from an
 * accessor not defined here, such as CommonService(), CreateGUID(), DVLoaderSer() or
 * GetGridDataServer(). These lookups cover table and view XML, schemas, page URLs, saved search
 * conditions, department info, grid captions and Excel templates. Apart from the DataSet overload
 * of GetViewDataXml, every method returns the service's bool result and out values unchanged, so
 * success and error text come wholly from the service. No state is kept between calls, and each
 * method calls its accessor on every invocation.
 */
using CommonDAL = ContractMgrService.ROService.Common.IFunIDQueryService;
using System.Data;
namespace MinoLix.CommonService
{
    /// <summary>
    /// 系统公共数据获取服务层
    /// 定义系统中公共的数据获取方式
    /// 返回XML数据，使用DataSet集合
    /// 返回XmlSchema数据，使用DataSet的GetXmlSchema方法返回
    /// 相关业务类型可继承此服务层，以方便相关呼叫
    /// </summary>
    public class CalnoTro:AccessROServer
    { 
        public bool GetDataXml(int funCode, string keyVal, out string strDataXml, out string errMsg)
        {
            CommonDAL cd = CommonService();
            return cd.GetTableDataXml(funCode, keyVal,out strDataXml, out errMsg);
        }

        public bool SavePageUrl(string sUrl)
        {
            CommonDAL cd = CommonService();
            return cd.SavePageUrl(sUrl);
        }

        public bool DeletePageUrl(string sUrl)
        {
            CommonDAL cd = CommonService();
            return cd.DeletePageUrl(sUrl);
        }

        public bool GetPageUrl(string sUrl)
        {
           
                CommonDAL cd = CommonService();
                return cd.GetPageUrl(sUrl);
        }
        public bool GetViewDataXml(int funCode, string keyVal, out string strDataXml, out string errMsg)
        {
            CommonDAL cd = CommonService();
            return cd.GetViewDataXml(funCode, keyVal, out strDataXml, out errMsg);

        }
        /// <summary>
        /// 解决工单加载出现的OOM问题
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="keyVal"></param>
        /// <returns></returns>

        public DataSet GetViewDataXml(int funCode, string keyVal)
        {
            // Unlike the other methods, this overload builds an EMCommonDAL directly and returns
            // the DataSet itself rather than XML text through out parameters, so it yields no bool
            // and no error message.
            EMCommonDAL cd = new EMCommonDAL();
            DataSet dataXml = cd.GetViewDataXml(funCode, keyVal);
            return dataXml;

        }
        /// <summary>
        /// Returns the schema of the view for funCode, while GetSchemaXml below asks for the table
        /// schema instead.
        /// </summary>
        public bool GetViewSchemaXml(int funCode, out string strDataXml, out string errMsg)
        {

            CommonDAL cd = CommonService();
            
            return cd.GetViewSchemaXml(funCode, out strDataXml, out errMsg);
        }

        public bool GetViewSchemaAndViewName(int funCode, out string strDataXml, out string viewName, out string errMsg)
        {
            CommonDAL cd = CommonService();
            // Hands back the view's name together with its schema in a single service call.
            return cd.GetSchemaXmlAndViewName(funCode, out strDataXml, out viewName, out errMsg);
        }

        public bool GetSchemaXml(int funCode, out string strDataXml, out string errMsg)
        {
            CommonDAL cd = CommonService();
            return cd.GetTableSchemaXml(funCode, out strDataXml, out errMsg);
        }
        //查询GUID记录的简单条件
        public bool GetSearchCondition(string guid,out string strDataXml, out string strErrmsg)
        {
            return  CreateGUID().GetSearchCondition(guid, out  strDataXml, out  strErrmsg);
        }
        //保存GUID记录的简单条件
        public bool GetSearchCondition(string guid, string strDataXml , out string strErrmsg)
        {
            // Despite the name, this overload stores strDataXml under guid through
            // SaveSearchCondition; C# picks it over the reading overload because strDataXml is
            // passed in, not out.
            return CreateGUID().SaveSearchCondition(guid, strDataXml, out  strErrmsg);
           
        }

        public bool GetDeptInfo(string userID,out string strDataXml, out string strErrMsg)
        {
            // Department info is keyed by user ID and comes from a different service accessor than
            // the CommonDAL calls.
            return DVLoaderSer().GetDeptInfo(userID, out strDataXml, out strErrMsg);
        }
        public bool GetGridFieldCaption(string tabName, string language, out string strDataXml, out string strErrMsg)
        {
            return GetGridDataServer().GetGridFieldCaption(tabName, language, out strDataXml, out strErrMsg);


        }

        public bool GetExcelTempleXml(int funcode, out string dataXml, out string errMsg)
        {
            CommonDAL cd = CommonService();
            return cd.GetExcelTempleXml(funcode, out dataXml, out errMsg);
        }
        public bool GetTableData(int funId, string fieldName, string fieldValue, out string dataXml, out string errMsg)
        {
            CommonDAL cd = CommonService();
            return cd.GetTableData(funId, fieldName, fieldValue, out dataXml, out errMsg);
        }
    }
   
}

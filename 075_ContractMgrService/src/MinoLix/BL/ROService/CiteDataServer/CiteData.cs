/*
 * Business-layer wrapper that fetches citation configuration, citation data and two lookup tables,
 * and returns each result as DataSet XML with a success flag and error text. Most methods pass the
 * query to one shared CiteDataDAL created in the constructor and convert the returned DataSet with
 * DSXmlConvertor.GetXmlFromDS. They turn any exception into a false result plus the text from
 * ExceptionHandler.GetMessageAndLogByException. GetCiteData runs its query through a
 * CiteDataHelper instead. When that result has no rows or only empty fields, it returns XML naming
 * the columns rather than the data.
 */
using System;
using System.Xml;
using System.Data;
using System.Xml.Serialization;
using MinoLix.DA.ROService.CiteDataServer;
using MinoLix.Common;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.BL.ROService.Common;

namespace MinoLix.BL.ROService.CiteDataServer
{
    public class CiteData
    {
        /// <summary>
        /// Created once per CiteData instance and shared by every DAL-backed method; the class
        /// holds no other state.
        /// </summary>
        CiteDataDAL citeDataDal;
        public CiteData()
        {
            citeDataDal = new CiteDataDAL();
        }
        /// <summary>
        /// 获取目标单据中需要引用来源单据中的字段配置(基于引入配置)
        /// </summary>
        /// <param name="targetFunId">目标单据功能树码</param>
        /// <param name="sourceFunId">引入单据功能树码</param>
        /// <param name="initiateField">联动引入字段</param>
        /// <param name="destTableName">引入单据的数据表名(如果为'viewname',则为内部视图)</param>
        /// <param name="dataXml">引用字段配置</param>
        /// <param name="errMsg">异常情况时的错误消息</param>
        /// <returns>如果成功则返回true，否则返回false</returns>
        public bool GetCiteConfig(int targetFunId, int sourceFunId, string initiateField,
                    string destTableName, out string dataXml, out string errMsg)
        {
            // gcc becomes true only if both the DAL call and the XML conversion finish; on an
            // exception dataXml keeps its empty initial value.
            bool gcc=false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                DataSet ds=this.citeDataDal.GetCiteConfig(targetFunId, sourceFunId, initiateField, destTableName);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                gcc = true;
            }
            catch (Exception ex)
            {
                gcc = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }            
            return gcc;
        }
        /// <summary>
        /// 获取目标单据中要显示的引用来源单据中的扩展字段配置
        /// (主要用于来源单据表与目标单据表不同,目标单据表可扩展字段名与来源表相同,但被关连键链接的字段需要在目标表显示)
        /// </summary>
        /// <param name="funId">目标单据功能树码</param>
        /// <param name="tableName">来源表</param>
        /// <param name="linkKeyField">关连键(目标表中的字段名)</param>
        /// <param name="dataXml">满足需求的字段列表xml(字段标题名需要与来源表相同)</param>
        /// <param name="errMsg">异常情况时的错误消息</param>
        /// <returns>如果成功则返回true，否则返回false</returns>
        public bool GetExtendFields(int funId, string tableName,string linkKeyField, out string dataXml, out string errMsg)
        {
            bool gef=false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // The field list is turned into XML only after the DAL query succeeds, so dataXml
                // stays empty on failure.
                DataSet ds = this.citeDataDal.GetExtendFields(funId, tableName, linkKeyField);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                gef = true;
            }
            catch (Exception ex)
            {
                gef = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return gef;            
        }
        /// <summary>
        /// 获取需要引用目标数据(基于引用视图中配置的源数据)
        /// </summary>
        /// <param name="citeSourceFunId">引用源单据功能树，即目标数据来源</param>
        /// <param name="initiateField">联动引用字段，即引用源数据对应于目标单据的引用栏位名</param>
        /// <param name="initiateFunId">启动引用单据功能树码</param>
        /// <param name="keyValue">代码键对应值</param>
        /// <param name="extFieldList">扩展字段列表,各字段间用','分隔</param>
        /// <param name="mode">引用检查模式(STRICTMODE-严谨模式;FLEXIBLYMODE-灵活模式)，
        ///                                 严谨模式:对于目标数据来源单据或引用栏位或对应关系中有一样不满足需求则整个单据记录视做不匹配;
        ///                                 灵活模式:目标数据来源表或引用栏位对任一项不满足需求而关系中正确数据匹配则返回全空数据.</param>
        /// <param name="dataXml">引用字段数据</param>
        /// <param name="errMsg">异常情况时的错误消息</param>
        /// <returns> 成功返回 true,否则返回false</returns>
        public bool GetCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValue, 
                                   string extFieldList,CiteDataHelper.CiteMode mode, out string dataXml, out string errMsg)
        {
            bool gcd=false;
            dataXml=string.Empty;
            errMsg=string.Empty;
            try
            {
                // A fresh helper is configured on each call, so no citation settings carry over
                // between requests, and all five properties are set before GetDestData is called.
                CiteDataHelper cd = new CiteDataHelper();
                cd.CiteSourceFunId = citeSourceFunId;
                cd.InitiateField=initiateField;
                cd.InitiateFunId = initiateFunId;
                cd.KeyFieldValue = keyValue;
                cd.ExtFieldList = extFieldList;
                DataSet ds = cd.GetDestData(mode);
                // The || short-circuits, so IsNotDataDS, which indexes Tables[0], runs only when
                // IsEmptyRows is false. Example: a one-row result whose every column DataSetUtil
                // judges null or empty is treated like an empty result and yields only the
                // column-name XML.
                if(DataSetUtil.IsEmptyRows(ds) || IsNotDataDS(ds))
                {
                    dataXml = GetColumnsXml(ds);
                }
                else
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                }
                gcd = true;
            }
            catch (CustomException ex)
            {
                gcd = false;
                errMsg = ex.Message;
                // The caller gets the CustomException's own Message; the handler is still called,
                // but its returned text is discarded.
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            catch (Exception ex)
            {
                gcd = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return gcd;
        }
        /// <summary>
        /// Returns true unless some column of the first table is non-empty by
        /// DataSetUtil.IsNullOrEmptyField; the loop does not stop at the first such column, and a
        /// table with zero columns gives true.
        /// </summary>
        private bool IsNotDataDS(DataSet ds)
        {
            bool isnot=true;
            foreach (DataColumn col in ds.Tables[0].Columns)
            {
                if (!DataSetUtil.IsNullOrEmptyField(ds, col.ColumnName))
                {
                    isnot = false;
                }
            }
            return isnot;
        }
        /// <summary>
        /// Builds a UTF-8 XML document with a Table node and, for each column of the first table,
        /// an empty-valued node named after the column, so a result with columns A and B yields XML
        /// naming A and B but carrying no values.
        /// </summary>
        private string GetColumnsXml(DataSet ds)
        {
            string cols = string.Empty;
            XmlDocument xdoc = new XmlDocument();
            XmlOperator.CreateUtf8XmlDeclaration(xdoc);
            XmlOperator.AddXmlNode(xdoc, "Table", "");
            foreach (DataColumn col in ds.Tables[0].Columns)
            {
                XmlOperator.AddXmlNode(xdoc, "Table", col.ColumnName, "");
            }
            cols = xdoc.OuterXml;
            return cols;
        }
        /// <summary>
        /// 获取公司部门表全部数据
        /// </summary>
        /// <param name="dataXml">返回的数据XML</param>
        /// <param name="errMsg">返回的异常</param>
        /// <returns>操作是否成功标志</returns>       
        public bool GetDeptDataSet(bool bisopen,out string dataXml, out string errMsg)
        {
            dataXml = "";
            errMsg = "";
            bool bValue = false;
            try
            {
                // Sends the department table name, its flag-column name and bisopen, forwarded
                // unchanged as the third argument, to the DAL.
                DataSet ds = citeDataDal.getSpecifyTableData("部门表", "在编标志", bisopen);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                bValue = true;
            }
            catch (Exception ex)
            {
                // bValue keeps its false initial value because the assignment after the conversion
                // was never reached.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bValue;
        }
        /// <summary>
        /// 获取岗位表全部数据
        /// </summary>
        /// <param name="dataXml">返回的数据XML</param>
        /// <param name="errMsg">返回的异常</param>
        /// <returns>操作是否成功标志</returns>
        public bool GetPositionDataSet(bool bisopen, out string dataXml, out string errMsg)
        {
            bool bValue = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Same pattern as GetDeptDataSet, using the position table and its own flag-column
                // literal.
                DataSet ds = citeDataDal.getSpecifyTableData("岗位表", "启用标志", bisopen);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                bValue = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return bValue;
        }
    }
}

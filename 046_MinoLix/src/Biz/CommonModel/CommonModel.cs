/*
 * Business-layer facade that reads employee, department and view data and stores or reads
 * query-condition XML. Every public method returns a bool, with the payload and any error text in
 * out strings. Each method runs its work in a try/catch. On success a DataSet is serialised by
 * DSXmlConvertor.GetXmlFromDS. On any exception the text comes from
 * ExceptionHandler.GetMessageAndLogByException and false is returned. The two query methods share
 * one pipeline: wrap the filter and order XML as text inside a <root> document, pass it through
 * StrOperator.ReplaceSpeStr into EMPopedomQueryBuilderAdapter, call ExecuteBuild, then run the
 * produced SQL and its parameter lists through CommonModelDAO.GetDSByCondition.
 */
namespace MinoLix.Biz.CommonModel
{
    using System;
    using System.Data;
    using System.Xml;


    using MinoLix.Common.EmException;
    using MinoLix.DA;
    using MinoLix.Util.DS;
    using MinoLix.Util.Str;
    using MinoLix.Util.Xml;

    /// <summary>
    /// 类型：单据模型抽象类
    /// 功能描述：模型维护的所有对应操作，包括“读取工作流模块”“读取单据模型模块”“单据新增”
    /// “单据删除”“单据修改”“单据查找”
    /// </summary>
    public class CommonModel
    {
        /// <summary>
        /// 共用模型类
        /// </summary>
        private CommonModelDAO CModel;

        /// <summary>
        /// Initializes a new instance of the CommonModel class.
        /// </summary>
        public CommonModel()
        {
            // Only NullDataSet reuses this instance; the other methods create a fresh DAO for each
            // call.
            this.CModel = new CommonModelDAO();
        }

        /// <summary>
        /// 根据岗位编码获取本岗位员工列表 
        /// </summary>
        /// <param name="PostID">岗位编码</param>
        /// <param name="outXml">返回的xml</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>处理结果</returns>
        public bool GetEmployeeInfoByPostID(string PostID, out string outXml, out string errorInfo)
        {
            // The out values start empty, so a failed call still returns defined strings: false,
            // empty XML and the error text.
            bool result = false;
            outXml = string.Empty;
            errorInfo = string.Empty;

            try
            {
                // 2009-11-27 doc 员工视图在取本岗位员工列表时加CreatePostID = ''的条件，见EMTech.DA.EmployeeViewDAO.GetEmpInfoByPostId方法
                DataSet ds = new EmployeeViewDAO().GetEmpInfoByPostId(PostID);
                // Serialisation is inside the try, so an exception from either the DAO or the
                // conversion leaves outXml empty and is reported through errorInfo.
                outXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception exp)
            {
                // The exception is swallowed here; the caller sees only false and the text
                // produced by ExceptionHandler.
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 获取视图中的所有员工信息
        /// </summary>
        /// <param name="outXml">返回的xml</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>处理结果</returns>
        public bool GetAllEmployeeInfo(out string outXml, out string errorInfo)
        {
            bool result = false;
            outXml = string.Empty;
            errorInfo = string.Empty;

            try
            {
                // This is the same shape as the post lookup but takes no filter, so whatever
                // GetAllEmpInfoInPost returns is serialised whole.
                outXml = DSXmlConvertor.GetXmlFromDS(new EmployeeViewDAO().GetAllEmpInfoInPost());
                result = true;
            }
            catch (Exception exp)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 按条件参数获取员工信息
        /// </summary>
        /// <param name="SearchConditionXml">查询条件xml1</param>
        /// <param name="OrderConditionXml">排序条件xml</param>
        /// <param name="viewName">数据视图名称(检索条件为空时，查找记录时需要定位权限)</param>
        /// <param name="outXml">返回的xml</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>处理结果</returns>
        public bool GetEmployeeInfoByXML(string SearchConditionXml, string OrderConditionXml, out string viewName, out string outXml, out string errorInfo)
        {
            bool result = false;
            outXml = string.Empty;
            errorInfo = string.Empty;
            viewName = string.Empty;
            try
            {
                // 员工详细信息
                // 2009-11-27 doc 员工视图在取所有员工列表时加CreatePostID = ''的条件，见EMTech.DA.PopedomQueryBuilderLib.PopedomQueryBuilder.GetFromTable方法
                EMPopedomQueryBuilderAdapter QueryBuilder = new EMPopedomQueryBuilderAdapter();

                ////处理查询条件格式
                string strManualQueryXML = SearchConditionXml;
                // SearchConditionXml is not parsed; it becomes the text content of <root>, so its
                // markup is escaped in InnerXml. For example, '<c>x</c>' is carried as
                // '<root>&lt;c&gt;x&lt;/c&gt;</root>' after the UTF-8 declaration.
                XmlDocument xmldoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
                // The declaration is inserted before the root is appended, so it stays the first
                // node of the document.
                xmldoc.PrependChild(xmldecl);
                XmlElement root = xmldoc.CreateElement("root");
                XmlText root_value = xmldoc.CreateTextNode(strManualQueryXML);
                xmldoc.AppendChild(root);
                // LastChild is the <root> element appended just before, so the text goes inside it
                // rather than beside it.
                xmldoc.LastChild.AppendChild(root_value);

                // The result of ReplaceSpeStr on the whole serialised wrapper, declaration
                // included, becomes the builder's filter input.
                QueryBuilder.StrXMLQuery = StrOperator.ReplaceSpeStr(xmldoc.InnerXml);

                ////处理排序条件格式
                string strManualOrderXML = OrderConditionXml;
                // The order condition gets the same wrapping in its own document and feeds
                // StrXMLOrder.
                XmlDocument xmlOrdercDoc = new XmlDocument();
                XmlDeclaration xmlOrderdecl;
                xmlOrderdecl = xmlOrdercDoc.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
                xmlOrdercDoc.PrependChild(xmlOrderdecl);
                XmlElement eleOrderRoot = xmlOrdercDoc.CreateElement("root");
                XmlText OrderRootValue = xmlOrdercDoc.CreateTextNode(strManualOrderXML);
                xmlOrdercDoc.AppendChild(eleOrderRoot);
                xmlOrdercDoc.LastChild.AppendChild(OrderRootValue);

                QueryBuilder.StrXMLOrder = StrOperator.ReplaceSpeStr(xmlOrdercDoc.InnerXml);

                ////查询固定字段
                QueryBuilder.StrOutFields = "员工编号,姓名,岗位编号,岗位名称,部门名称";
                // The view "员工视图" and the output column list are fixed, so callers can shape only
                // the filter and the order.
                QueryBuilder.StrViewName = "员工视图";
                QueryBuilder.StrUserID = string.Empty;
                QueryBuilder.FindMode = QueryLogMode.QUERY_DIRECTLY;

                ////代码处理权限SQL,没有给出用户ID，因此权限取默认值
               QueryBuilder.ExecuteBuild();
                // ExecuteBuild runs after every input property and FindMode are set; only then are
                // StrOutSQL, StrParamsNameList and ParamsValueList read for the query.
                string stringOutSql = QueryBuilder.StrOutSQL;

                ////s 执行数据库查询视图操作（参数化查询）
                DataSet ViewDataSet = new CommonModelDAO().GetDSByCondition(stringOutSql, QueryBuilder.StrParamsNameList, QueryBuilder.ParamsValueList);

                // The result set is returned as XML in outXml.
                outXml = DSXmlConvertor.GetXmlFromDS(ViewDataSet);

                result = true;
            }
            catch (Exception exp)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 给出视图名称，返回其数据集，用于初始化控件显示
        /// </summary>
        /// <param name="viewName">视图名称</param>
        /// <param name="outXml">返回的xml</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>处理结果</returns>
        public bool NullDataSet(string viewName, out string outXml, out string errorInfo)
        {
            bool result = false;
            outXml = string.Empty;
            errorInfo = string.Empty;

            try
            {
                outXml = DSXmlConvertor.GetXmlFromDS(this.CModel.NullDataSet(viewName));
                result = true;
            }
            catch (Exception exp)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 根据查询条件获取返回数据集
        /// </summary>
        /// <param name="xmlCondition">页面检索条件</param>
        /// <param name="outXml">返回查询结果</param>
        /// <param name="errorInfo">返回错误信息</param>
        /// <returns>处理是否成功</returns>
        public bool GetDSByXmlCondition(string xmlCondition, out string outXml, out string errorInfo)
        {
            // Unlike the methods above, there is no result flag here; each branch returns
            // directly.
            outXml = string.Empty;
            errorInfo = string.Empty;

            try
            {
                ////获取页面参数
                EMPopedomQueryBuilderAdapter PQBAdapter = new EMPopedomQueryBuilderAdapter();
                XmlDocument xmlCon = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities that the
                // input refers to.
                xmlCon.XmlResolver = null;
                // Malformed input throws an XmlException here, which the catch turns into false.
                xmlCon.LoadXml(xmlCondition);
                // The input must contain ViewName, OutputFieldList, XmlConditionGroup and
                // XMLOrderConditionGroup elements at any depth. SelectSingleNode takes the first
                // match of each. If one is absent it returns null, so InnerText or OuterXml throws
                // and the method returns false.
                PQBAdapter.StrViewName = xmlCon.SelectSingleNode("//ViewName").InnerText;
                PQBAdapter.StrOutFields = xmlCon.SelectSingleNode("//OutputFieldList").InnerText;
                XmlDocument xmldoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
                xmldoc.PrependChild(xmldecl);
                XmlElement eleRoot = xmldoc.CreateElement("root");
                // OuterXml is used, so the XmlConditionGroup element itself, tags included, is
                // wrapped as escaped text. The employee query instead wraps the caller's string as
                // given.
                XmlText eleRootvale = xmldoc.CreateTextNode(xmlCon.SelectSingleNode("//XmlConditionGroup").OuterXml);
                xmldoc.AppendChild(eleRoot);
                xmldoc.LastChild.AppendChild(eleRootvale);

                PQBAdapter.StrXMLQuery = StrOperator.ReplaceSpeStr(xmldoc.InnerXml);

                ////处理排序条件格式
                XmlDocument xmlOrdercDoc = new XmlDocument();
                XmlDeclaration xmlOrderdecl;
                xmlOrderdecl = xmlOrdercDoc.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
                xmlOrdercDoc.PrependChild(xmlOrderdecl);
                XmlElement eleOrderRoot = xmlOrdercDoc.CreateElement("root");
                // The order group is wrapped the same way, including its own element tags.
                XmlText OrderRootValue = xmlOrdercDoc.CreateTextNode(xmlCon.SelectSingleNode("//XMLOrderConditionGroup").OuterXml);
                xmlOrdercDoc.AppendChild(eleOrderRoot);
                xmlOrdercDoc.LastChild.AppendChild(OrderRootValue);
                PQBAdapter.StrXMLOrder = StrOperator.ReplaceSpeStr(xmlOrdercDoc.InnerXml);

                // As in the employee query, no user ID is supplied before the build.
                PQBAdapter.StrUserID = string.Empty;
                PQBAdapter.FindMode = QueryLogMode.QUERY_DIRECTLY;

                ////代码处理权限SQL,没有给出用户ID，因此权限取默认值
                PQBAdapter.ExecuteBuild();
                string stringOutSql = PQBAdapter.StrOutSQL;

                ////执行数据库查询视图操作（参数化查询）
                DataSet ViewDataSet = new CommonModelDAO().GetDSByCondition(stringOutSql, PQBAdapter.StrParamsNameList, PQBAdapter.ParamsValueList);

                outXml = DSXmlConvertor.GetXmlFromDS(ViewDataSet);
                return true;
            }
            catch (Exception exp)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                return false;
            }
        }

        /// <summary>
        /// 从业务视图中获取没有权限过滤的数据集
        /// </summary>
        /// <param name="ViewName">业务视图名</param>
        /// <param name="outXml">返回业务数据集xml（不保证生成的dataset是与回调类型相同的）</param>
        /// <param name="errorInfo">返回异常信息</param>
        /// <returns>获取业务回调是否成功</returns>
        public bool GetDSFromBVFC(string ViewName, out string outXml, out string errorInfo)
        {
            outXml = string.Empty;
            errorInfo = string.Empty;

            try
            {
                // ViewName goes straight to BaseViewFindConfigDAO.GetDataSet, with no query
                // builder or condition XML involved.
                outXml = DSXmlConvertor.GetXmlFromDS(new BaseViewFindConfigDAO().GetDataSet(ViewName));
                return true;
            }
            catch (Exception exp)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                return false;
            }
        }

        /// <summary>
        /// 从部门中获取没有权限过滤的数据集
        /// </summary>
        /// <param name="outXml">返回业务数据集xml（不保证生成的dataset是与回调类型相同的）</param>
        /// <param name="errorInfo">返回异常信息</param>
        /// <returns>获取业务回调是否成功</returns>
        public bool GetDSFromDepartment(out string outXml, out string errorInfo)
        {
            outXml = string.Empty;
            errorInfo = string.Empty;

            try
            {
                // GetFormalDepartment supplies the rows; this method adds only serialisation and
                // error capture.
                outXml = DSXmlConvertor.GetXmlFromDS(new DepartmentDAO().GetFormalDepartment());
                return true;
            }
            catch (Exception exp)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                return false;
            }
        }

        #region xml流程转换方法

        /// <summary>
        /// 存储条件xml为session值
        /// </summary>
        /// <param name="xmlCondition">xml值</param>
        /// <param name="GUID">session值</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>转换是否成功</returns>
        public bool SaveXmlConditionToDB(string xmlCondition, out string GUID, out string errorInfo)
        {
            GUID = string.Empty;
            errorInfo = string.Empty;

            try
            {
                // A new GUID string is the key the caller keeps, and GetXmlCondition later reads
                // the XML back with it.
                GUID = Guid.NewGuid().ToString();
                // The current local time is stored with the GUID and the raw condition XML in the
                // same insert.
                DateTime date = System.DateTime.Now;
                //// 插入数据库，并且获取一个唯一的session
                new MinoLix.DA.EMSessionDAO().InsertData(GUID, date, xmlCondition);
                return true;
            }
            catch (Exception exp)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                return false;
            }
        }

        /// <summary>
        /// 获取条件xml
        /// </summary>
        /// <param name="GUID">session表中的唯一ID</param>
        /// <param name="xmlCondition">返回的xml条件</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>获取是否成功</returns>
        public bool GetXmlCondition(string GUID, out string xmlCondition, out string errorInfo)
        {
            xmlCondition = string.Empty;
            errorInfo = string.Empty;

            try
            {
                // Any exception from the lookup becomes false with errorInfo set; otherwise the
                // returned XML is passed through unchanged.
                xmlCondition = new MinoLix.DA.EMSessionDAO().GetSessionXml(GUID);
                return true;
            }
            catch (Exception exp)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(exp);
                return false;
            }
        }
        #endregion
    }
}

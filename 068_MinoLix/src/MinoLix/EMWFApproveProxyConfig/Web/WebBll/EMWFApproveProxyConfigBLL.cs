/*
 * Turns configuration data into XML strings and back for the reminder, approval-proxy and
 * business-engine settings. Read methods fetch a DataSet from EMWFApproveProxyConfigDLL, or from
 * FuncModuleDAO for column lists, and serialize it with DSXmlConvertor. They return an empty
 * string when there is no data or when an exception was logged. Write methods parse incoming XML
 * into a DataSet, re-mark each row as Added so SetData inserts it, and often delete the matching
 * stored rows first. No state is shared: every call builds its own DLL instance, and write methods
 * return the DLL's int status or -1 when input is empty.
 */
using System;
using System.Linq;
using MinoLix.EMWFApproveProxyConfig.Web.WebDal;
using System.Data;

using System.Web;
using System.ServiceModel;
using NLog;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.BaseBusiness;

namespace MinoLix.EMWFApproveProxyConfig.Web.WebBll
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls in any order, and nothing
    /// carries over between them.
    /// </summary>
    public class EMWFApproveProxyConfigBLL
    {

        #region 审批提醒
        #region 获取指定功能编号下配置信息
        /// <summary>
        /// GetRemindConfigXML
        /// </summary>
        /// <param name="sourceId"></param>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public string GetRemindConfigXML(string sourceId, string funcId)
        {

            // Starts empty, so the caller gets "" both when the query finds nothing and when it
            // throws, and cannot tell the two apart.
            string strXML = string.Empty;
            try
            {
                DataSet data = new EMWFApproveProxyConfigDLL().GetRemindConfigData(sourceId, funcId);
                // Only a non-empty DataSet is serialized; otherwise strXML keeps its empty value.
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed rather than rethrown, so the method still
                // returns normally.
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion

        #region 根据编号获取配置信息
        /// <summary>
        /// GetRemindConfigXMLById
        /// </summary>
        /// <param name="Guid"></param>
        /// <returns></returns>
        public string GetRemindConfigXMLById(string Guid)
        {

            string strXML = string.Empty;
            try
            {
                // Uses the single-argument overload of GetRemindConfigData, keyed by the one id
                // instead of a source and function pair.
                DataSet data = new EMWFApproveProxyConfigDLL().GetRemindConfigData(Guid);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion




        #region 保存信息

        /// <summary>
        /// 保存提醒配置信息
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int SaveRecordRemindConfig(string xml)
        {
            // Stays -1 when the parsed data has no rows or lacks any of the three key columns.
            int istate = -1;

            // Null or zero-length input is rejected before any parsing happens.
            if (xml == null || xml.Length <= 0)
            {
                return -1;
            }
            DataSet ds = DSXmlConvertor.GetDSFromXml(xml);
            // The key values are read from the first row only, so every row in the batch is
            // treated as belonging to the same function, source and owner triple.
            if (!DataSetUtil.IsEmptyRows(ds) && (ds.Tables[0].Columns.Contains("功能编号")) && (ds.Tables[0].Columns.Contains("来源编号")) && (ds.Tables[0].Columns.Contains("责任人")))
            {
                // Deletes the stored rows for that triple first, so the insert below replaces the
                // whole set instead of adding duplicates. This status is overwritten, and only the
                // SetData result is returned.
                istate = new EMWFApproveProxyConfigDLL().DeleteData(ds.Tables[0].Rows[0]["功能编号"].ToString(), ds.Tables[0].Rows[0]["来源编号"].ToString(), ds.Tables[0].Rows[0]["责任人"].ToString());
                foreach (DataRow tempRow in ds.Tables[0].Rows)
                {
                    // AcceptChanges first puts the row in the Unchanged state, which
                    // DataRow.SetAdded requires; without it SetAdded throws for rows in other
                    // states.
                    tempRow.AcceptChanges();
                    tempRow.SetAdded();
                }
                // Every row is now Added, so SetData writes all of them to EMRemindConfig as new
                // records.
                istate = new EMWFApproveProxyConfigDLL().SetData(ds, "EMRemindConfig");
            }

            return istate;

        }




        #endregion
        #endregion

        #region 获取模块列表岗位列表岗位人员列表信息
        public string GetSysModuleListById(int funcid)
        {

            string strXML = string.Empty;
            try
            {
                // The int id goes straight to the DLL; the result goes through the same
                // serialize-or-empty path as the other read methods.
                DataSet data = new EMWFApproveProxyConfigDLL().GetSysModuleListById(funcid);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion










        #region 获取模块列表
        /// <summary>
        /// GetSysModuleList
        /// </summary>
        /// <returns></returns>
        public string GetSysModuleList()
        {

            string strXML = string.Empty;
            try
            {
                DataSet data = new EMWFApproveProxyConfigDLL().GetSysModuleList();
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion

        #region 根据岗位编号获取岗位信息
        /// <summary>
        /// GetPost
        /// </summary>
        /// <returns></returns>
        public string GetPost(string PostID)
        {

            string strXML = string.Empty;
            try
            {
                DataSet data = new EMWFApproveProxyConfigDLL().GetPost(PostID);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion

        #region 根据部门编号获取部门信息
        /// <summary>
        /// GetDepartment
        /// </summary>
        /// <returns></returns>
        public string GetDepartment(string DepartmentID)
        {

            string strXML = string.Empty;
            try
            {
                DataSet data = new EMWFApproveProxyConfigDLL().GetDepartment(DepartmentID);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion


        #region 获取所有用户人员列表信息
        public string GetAllUserPopeDom(string strWhere)
        {

            string strXML = string.Empty;
            try
            {
                // strWhere is handed to the DLL unchanged; this layer does not check or build it.
                DataSet data = new EMWFApproveProxyConfigDLL().GetAllUserPopeDom(strWhere);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion


        #region 保存信息
        /// <summary>
        /// Keeps only rows that have at least one reminder column filled in, stamps them and saves
        /// them to EMModuleBillRemindConfig. There is no try/catch, so a missing column or bad XML
        /// throws to the caller.
        /// </summary>
        public int SetPropertyData(string strxml)
        {
            int istate = -1;

            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            // Null or empty input was rejected above; from here ds.Tables[0] is used directly
            // without a row or column check.
            DataSet ds = DSXmlConvertor.GetDSFromXml(strxml);
            DataSet newds = new DataSet();
            DataTable NewTable = new DataTable();
            // Clone copies the schema only, so NewTable starts with the same columns and no rows.
            NewTable = ds.Tables[0].Clone();
            NewTable.Clear();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {

                // A row with every listed reminder column blank is skipped. For example, of three
                // rows where only one has 提醒人列表 set, just that one is saved.
                if (!string.IsNullOrEmpty(dr["提醒岗位列表"].ToString()) || !string.IsNullOrEmpty(dr["提醒岗位全名列表"].ToString())
                    || !string.IsNullOrEmpty(dr["提醒人列表"].ToString()) || !string.IsNullOrEmpty(dr["提醒人全名列表"].ToString())
                    || !string.IsNullOrEmpty(dr["是否提醒责任人"].ToString()) || !string.IsNullOrEmpty(dr["是否提醒共享人"].ToString()) || !string.IsNullOrEmpty(dr["是否提醒经手人"].ToString())
                    || !string.IsNullOrEmpty(dr["是否提醒责任人"].ToString()) || !string.IsNullOrEmpty(dr["是否提醒共享人"].ToString()))
                {
                    // Every saved row gets the fixed owner "Admin", whatever value it carried.
                    dr["责任人"] = "Admin";
                    // An existing ConfigID is kept; a blank one gets a new GUID string, so each
                    // saved row has a key.
                    if (string.IsNullOrEmpty(dr["ConfigID"].ToString()))
                    {
                        dr["ConfigID"] = Guid.NewGuid().ToString();
                    }
                    dr["登记日期"] = DateTime.Now;
                    dr.AcceptChanges();
                    dr.SetAdded();
                    DataRow row = NewTable.NewRow();
                    row = dr;
                    // Rows.Add(object[]) builds a fresh row in NewTable from dr's values, and that
                    // new row is in the Added state.
                    NewTable.Rows.Add(row.ItemArray);
                }
            }
            newds.Tables.Add(NewTable);
            // Runs even when no row qualified, in which case NewTable has zero rows.
            istate = new EMWFApproveProxyConfigDLL().SetData(newds, "EMModuleBillRemindConfig");
            return istate;
        }
        #endregion
        #region 更改启用状态
        /// <summary>
        /// Calls UpdateData once per row with that row's configid. The value returned is the status
        /// of the last row, or -1 if the table has no rows.
        /// </summary>
        public int ActiviateConfig(string strxml)
        {
            int istate = -1;

            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }

            // There is no try/catch. The "configid" lookup matches a column named ConfigID because
            // DataTable column lookup falls back to case-insensitive matching.
            foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(strxml).Tables[0].Rows)
            {
                istate = new EMWFApproveProxyConfigDLL().UpdateData(dr["configid"].ToString());
            }
            return istate;
        }
        #endregion

        #region 根据ID进行配置数据删除
        /// <summary>
        /// 根据ID进行配置数据删除
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int DeleteData(string strxml)
        {
            int istate = -1;
            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            // Deletes one record per row. Only the last call's status reaches the caller, so an
            // earlier failure is not reported.
            foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(strxml).Tables[0].Rows)
            {
                istate = new EMWFApproveProxyConfigDLL().DeleteData(dr["configid"].ToString());
            }
            return istate;
        }
        #endregion



        #region 获取指定功能编号下配置信息
        /// <summary>
        /// GetRemindConfigXMLByFuncId
        /// </summary>
        /// <param name="FunID"></param>
        /// <returns></returns>
        public string GetRemindConfigXMLByFuncId(string FunID)
        {

            string strXML = string.Empty;
            try
            {
                // Reads the configurations stored for one function id and returns them as XML, or
                // "" on no data or error.
                DataSet data = new EMWFApproveProxyConfigDLL().GetDataByFunctionID(FunID);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion

        #region 根据视图名获取日期类型的字段
        /// <summary>
        /// GetViewDateField
        /// </summary>
        /// <param name="viewname"></param>
        /// <returns></returns>
        public string GetViewDateField(string viewname)
        {

            string strXML = string.Empty;
            try
            {
                // The view name is passed to the DLL as given; the XML lists that view's
                // date-typed fields.
                DataSet data = new EMWFApproveProxyConfigDLL().GetViewDateField(viewname);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion

        #region 获取指定功能id,与主体ID的配置信息
        /// <summary>
        /// GetDataByFuncIDAndPriID
        /// </summary>
        /// <param name="pricid"></param>
        /// <param name="functioid"></param>
        /// <returns></returns>
        public string GetDataByFuncIDAndPriID(string pricid, int functioid)
        {

            string strXML = string.Empty;
            try
            {
                // The function id is an int here while the owner id stays a string, matching the
                // DLL method's signature.
                DataSet data = new EMWFApproveProxyConfigDLL().GetRemindConfigByFuncIDAndPrincipalID(pricid, functioid);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);

            }

            return strXML;
        }
        #endregion
        #region 保存信息
        /// <summary>
        /// Same delete-then-insert pattern as SaveRecordRemindConfig, but keyed only on function
        /// and owner taken from the first row. It therefore replaces every EMRemindConfig row for
        /// that pair, whatever their source.
        /// </summary>
        public int SetModuleData(string strxml)
        {
            int istate = -1;

            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            DataSet ds = DSXmlConvertor.GetDSFromXml(strxml);

            if (!DataSetUtil.IsEmptyRows(ds) && (ds.Tables[0].Columns.Contains("功能编号")) && (ds.Tables[0].Columns.Contains("责任人")))
            {
                // This delete status is overwritten by the SetData result below.
                istate = new EMWFApproveProxyConfigDLL().DeleteDataByFuncIdAndPricId(ds.Tables[0].Rows[0]["功能编号"].ToString(), ds.Tables[0].Rows[0]["责任人"].ToString());
                foreach (DataRow tempRow in ds.Tables[0].Rows)
                {
                    tempRow.AcceptChanges();
                    tempRow.SetAdded();
                }
                istate = new EMWFApproveProxyConfigDLL().SetData(ds, "EMRemindConfig");
            }
            return istate;
        }
        #endregion
        #region 获取数据
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        public string GetDataTableFieldData(string Funid)
        {

            string strXML = string.Empty;
            try
            {
                // Convert.ToInt32 turns a null Funid into 0 and throws FormatException on
                // non-numeric text. That exception is caught below, so the method returns "".
                DataSet data = new FuncModuleDAO().GetColumnListByFuncId(Convert.ToInt32(Funid));
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return strXML;
        }
        #endregion

        #region 获取业务引擎配置明细表
        /// <summary>
        /// 获取业务引擎配置明细表数据
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public string GetBusinessDetialData(string NodeID)
        {

            string strXML = string.Empty;
            try
            {
                // Fetches the business-engine detail rows for one node id and serializes them.
                DataSet data = new EMWFApproveProxyConfigDLL().GetBusinessDetialData(NodeID);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return strXML;
        }
        /// <summary>
        /// 获取业务引擎配置明细表数据
        /// </summary>
        /// <param name="FlowID"></param>
        /// <returns></returns>
        public string GetBusinessDetialDatabyFlowID(string FlowID)
        {

            string strXML = string.Empty;
            try
            {
                // Same as GetBusinessDetialData but filtered by flow id, returning every detail
                // row of that flow.
                DataSet data = new EMWFApproveProxyConfigDLL().GetBusinessDetialDatabyFlowID(FlowID);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return strXML;
        }
        #endregion

        #region 获取业务引擎配置表
        /// <summary>
        /// 获取业务引擎配置
        /// </summary>
        /// <param name="FlowImageName"></param>
        /// <returns></returns>
        public string GetBusinessData(string FlowImageName)
        {

            string strXML = string.Empty;
            try
            {
                // Looks up the business-engine configuration by flow image name.
                DataSet data = new EMWFApproveProxyConfigDLL().GetBusinessData(FlowImageName);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return strXML;
        }
        /// <summary>
        /// 获取业务引擎配置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetBusinessDataById(string id)
        {

            string strXML = string.Empty;
            try
            {
                DataSet data = new EMWFApproveProxyConfigDLL().GetBusinessDataById(id);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return strXML;
        }
        /// <summary>
        /// 获取业务引擎配置
        /// </summary>
        /// <returns></returns>
        public string GetBusinessData()
        {

            string strXML = string.Empty;
            try
            {
                // The parameterless overload fetches the business-engine configuration without a
                // filter.
                DataSet data = new EMWFApproveProxyConfigDLL().GetBusinessData();
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return strXML;
        }
        #endregion

        #region 保存信息
        /// <summary>
        /// 保存业务引擎配置明细表信息
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int SetBusinessDetialData(string strxml)
        {
            // Inserts every row into 业务引擎配置明细表 as new. Nothing is deleted here, so stored rows for
            // the same node are not replaced by this method.
            int istate = -1;

            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            DataSet ds = DSXmlConvertor.GetDSFromXml(strxml);

            if (!DataSetUtil.IsEmptyRows(ds))
            {
                foreach (DataRow tempRow in ds.Tables[0].Rows)
                {
                    tempRow.AcceptChanges();
                    tempRow.SetAdded();
                }
                istate = new EMWFApproveProxyConfigDLL().SetData(ds, "业务引擎配置明细表");
            }
            return istate;

        }
        /// <summary>
        /// 保存业务引擎配置信息
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int SetBusinessData(string strxml)
        {
            // For each row, clears the detail rows of its 流程编号 and then inserts all rows into
            // 业务引擎配置表. Only the SetData status is returned.
            int istate = -1;

            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            DataSet ds = DSXmlConvertor.GetDSFromXml(strxml);

            if (!DataSetUtil.IsEmptyRows(ds))
            {
                foreach (DataRow tempRow in ds.Tables[0].Rows)
                {
                    tempRow.AcceptChanges();
                    tempRow.SetAdded();
                    // Deletes detail rows, not main-table rows, so a flow's old steps are gone
                    // before its header is saved.
                    istate = new EMWFApproveProxyConfigDLL().DeleteBusinessDetailDataByFlowID(tempRow["流程编号"].ToString());

                }
                istate = new EMWFApproveProxyConfigDLL().SetData(ds, "业务引擎配置表");
            }
            return istate;

        }
        #endregion

        #region 根据ID进行配置数据删除
        /// <summary>
        /// 根据ID进行配置数据删除
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int DeleteBusinessData(string strxml)
        {
            // For each row, removes the flow's detail rows before its main record. The returned
            // status is that of the last main-table delete.
            int istate = -1;
            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(strxml).Tables[0].Rows)
            {
                istate = new EMWFApproveProxyConfigDLL().DeleteBusinessDetailDataByFlowID(dr["流程编号"].ToString());
                istate = new EMWFApproveProxyConfigDLL().DeleteBusinessData(dr["流程编号"].ToString());
            }
            return istate;
        }
        /// <summary>
        /// 根据ID进行配置数据删除
        /// </summary>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public int DeleteBusinessDetialData(string NodeID)
        {
            int istate = -1;
            // A null or empty NodeID returns -1 without calling the DLL.
            if (NodeID != null && NodeID.Length > 0)
            {
                istate = new EMWFApproveProxyConfigDLL().DeleteBusinessDetialData(NodeID);
            }
            return istate;
        }
        /// <summary>
        /// 保存业务引擎配置明细表信息同时设置条件表达式列
        /// </summary>
        /// <param name="strxml"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public int SetBusinessDetialDataAfterSave(string strxml, string xml)
        {
            // Parses the step rows and, through UpdateFlowStep, fills each row's condition column
            // from the flow definition XML in xml.
            int istate = -1;

            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            DataSet ds = DSXmlConvertor.GetDSFromXml(strxml);

            // Only the table count is checked, so a table with zero rows still goes to
            // UpdateFlowStep, which then saves nothing.
            if (ds != null && ds.Tables.Count > 0)
            {
                istate = UpdateFlowStep(ds, xml);
            }
            return istate;

        }
        /// <summary>
        /// Each row's 条件表达式 is rebuilt from xml for its 节点编号, the row is marked Added, and the
        /// whole set is inserted into 业务引擎配置明细表. xml is re-parsed once per row.
        /// </summary>
        public int UpdateFlowStep(DataSet dtNode, string xml)
        {
            foreach (DataRow dr in dtNode.Tables[0].Rows)
            {
                dr["条件表达式"] = ChangerConstraintsXMLStr(xml, dr["节点编号"].ToString());
                dr.AcceptChanges();
                dr.SetAdded();
            }

            return new EMWFApproveProxyConfigDLL().SetData(dtNode, "业务引擎配置明细表");
        }
        /// <summary>
        /// Builds the condition XML for one activity. It takes the Rule rows whose BeginActivityID
        /// matches, puts rules with a blank RuleCondition into a Default table and the rest into a
        /// Condition table, and serializes both.
        /// </summary>
        public string ChangerConstraintsXMLStr(string xmlStr, string ActivityID)
        {
            string strconstraintXML = string.Empty;
            // A bare " & " is not well-formed XML, so it is swapped for " and " before parsing and
            // swapped back in the Expression values below. For example, "a>1 & b<2" is parsed as
            // "a>1 and b<2" and stored as "a>1 & b<2"; any " and " in a condition also comes out
            // as " & ".
            xmlStr = System.Text.RegularExpressions.Regex.Replace(xmlStr, " & ", " and ");
            DataSet ds = DSXmlConvertor.GetDSFromXml(xmlStr);
            //向把大snapShot.xml转成  小snapShotY.xml
            DataSet Newds1 = new DataSet();
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // Without a Rule table or with no Rule rows the result is "". The same result
                // comes back when the parsed data has no rows at all.
                DataTable dt = ds.Tables["Rule"];
                if (dt == null || dt.Rows.Count <= 0)
                {
                    return "";
                }
                // Apostrophes are doubled so they cannot break the filter expression, and a null
                // ActivityID matches the empty string. Matches are sorted ascending by
                // IsDefaultPath.
                DataRow[] drs = dt.Select("BeginActivityID='" + (ActivityID ?? string.Empty).Replace("'", "''") + "'", "IsDefaultPath asc");
                DataTable newDefaultTable = CreateDefaultDataTable();
                DataTable newConditionTable = CreateConstraintsDataTable();
                for (int i = 0; i < drs.Length; i++)
                {
                    // The two tests are complementary, so each matching rule lands in exactly one
                    // of the Default or Condition tables.
                    if (string.IsNullOrWhiteSpace(drs[i]["RuleCondition"].ToString().Trim()))
                    {
                        DataRow defaultDr = newDefaultTable.NewRow();
                        // A default rule keeps only its target activity. Its result fields are not
                        // copied.
                        defaultDr["ActivityId"] = drs[i]["EndActivityID"].ToString();
                        newDefaultTable.Rows.Add(defaultDr);
                    }
                    if (!string.IsNullOrWhiteSpace(drs[i]["RuleCondition"].ToString().Trim()))
                    {
                        DataRow Dr = newConditionTable.NewRow();
                        Dr["Expression"] = System.Text.RegularExpressions.Regex.Replace(drs[i]["RuleCondition"].ToString(), " and ", " & ");
                        Dr["ActivityId"] = drs[i]["EndActivityID"].ToString();
                        // Result and ResultType are copied as text from RuleResult and
                        // RuleResultType.
                        Dr["Result"] = drs[i]["RuleResult"].ToString();
                        Dr["ResultType"] = drs[i]["RuleResultType"].ToString();
                        newConditionTable.Rows.Add(Dr);
                    }
                }
                newConditionTable.AcceptChanges();
                newDefaultTable.AcceptChanges();
                // Condition is added before Default, so its elements come first in the output. For
                // example, rules from A to B with "x>1" and from A to C with no condition give one
                // Condition row with ActivityId B and one Default row with ActivityId C.
                Newds1.Tables.Add(newConditionTable);
                Newds1.Tables.Add(newDefaultTable);
                // When no rule matched, both tables are empty, so the result is XML holding no
                // Condition or Default rows rather than "".
                strconstraintXML = Newds1.GetXml();
            }
            return strconstraintXML;
        }

        /// <summary>
        /// Its table name becomes the element name Default in the generated XML, with one
        /// ActivityId column per target activity.
        /// </summary>
        private DataTable CreateDefaultDataTable()
        {

            DataTable dataTable = new DataTable();
            dataTable.TableName = "Default";
            dataTable.Columns.Add("ActivityId");
            return dataTable;
        }

        /// <summary>
        /// Its table name becomes the Condition element name. Each row carries Expression, Result,
        /// ResultType and ActivityId.
        /// </summary>
        private DataTable CreateConstraintsDataTable()
        {

            DataTable dataTable = new DataTable();
            dataTable.TableName = "Condition";
            dataTable.Columns.Add("Expression");
            dataTable.Columns.Add("Result");
            dataTable.Columns.Add("ResultType");
            dataTable.Columns.Add("ActivityId");

            return dataTable;
        }
        public int UpdateStatus(string FlowID, bool bFlag)
        {
            // Passes the flow id and flag straight to the DLL and returns its status.
            return new EMWFApproveProxyConfigDLL().UpdateStatus(FlowID, bFlag);
        }

        #endregion

        #region 获取启动审批人信息
        /// <summary>
        /// 获取启动审批人信息
        /// </summary>
        /// <returns></returns>
        public string GetBeginApproveConfigData(string StrWhere)
        {

            string strXML = string.Empty;
            try
            {
                // StrWhere reaches the DLL unchanged, and the result follows the same
                // serialize-or-empty path.
                DataSet data = new EMWFApproveProxyConfigDLL().GetBeginApproveConfigData(StrWhere);
                if (!DataSetUtil.IsNullOrEmpty(data))
                {
                    strXML = DSXmlConvertor.GetXmlFromDS(data);
                }
            }
            catch (Exception ex)
            {

                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return strXML;
        }

        /// <summary>
        /// 根据ID进行配置数据删除
        /// </summary>
        /// <param name="strxml"></param>
        /// <returns></returns>
        public int DeleteBeginApproveConfigData(string strxml)
        {
            int istate = -1;
            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            // Deletes one start-approval record per row, keyed by its id column. Only the last
            // call's status is returned, or -1 when there are no rows.
            foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(strxml).Tables[0].Rows)
            {
                istate = new EMWFApproveProxyConfigDLL().DeleteBeginApproveConfigData(dr["id"].ToString());
            }
            return istate;
        }
        #endregion

        #region 保存信息
        /// <summary>
        /// Clears whichever target fields do not fit a row's proxy type, marks every row Added and
        /// inserts the set into EMStartApproveProxyConfig.
        /// </summary>
        public int SetApproveProxyData(string strxml)
        {
            int istate = -1;

            if (strxml == null || strxml.Length <= 0)
            {
                return -1;
            }
            DataSet ds = DSXmlConvertor.GetDSFromXml(strxml);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // An empty cell reads as DBNull, whose text is empty, so a row with no
                        // 代理类型 takes the else branch and loses its user fields.
                        if (dr["代理类型"] != null)
                        {
                            if (dr["代理类型"].ToString() == "人员")
                            {
                                // The chained assignment blanks both post fields, so a 人员 proxy
                                // keeps only its user target.
                                dr["岗位编号"] = dr["岗位名称"] = string.Empty;
                            }
                            else
                            {
                                dr["用户编号"] = dr["用户名称"] = string.Empty;
                            }
                            // AcceptChanges must come before SetAdded, because SetAdded only
                            // accepts rows in the Unchanged state.
                            dr.AcceptChanges();
                        }
                        dr.SetAdded();
                    }
                }

            }
            // Runs even when the parsed data has no tables or rows; the DLL decides what that
            // returns.
            istate = new EMWFApproveProxyConfigDLL().SetData(ds, "EMStartApproveProxyConfig");

            return istate;
        }
        #endregion
    }
}

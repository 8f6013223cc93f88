/*
 * Serves as a business layer between callers that exchange XML strings and a data-access class
 * that returns and accepts DataSets. Each read method creates a fresh EMRemindConfigDLL (or
 * FuncModuleDAO), fetches a DataSet and converts it to XML. A read method returns an empty string
 * when the DataSet is empty or when an exception is thrown and logged. Each write method parses
 * the incoming XML with DSXmlConvertor.GetDSFromXml and resets every row to the Added state before
 * calling SetData, in some cases after deleting earlier records. Write methods return -1 for null
 * or empty input and let exceptions propagate. For the business engine,
 * SetBusinessDetialDataAfterSave passes node rows to UpdateFlowStep, which asks
 * ChangerConstraintsXMLStr to rebuild each node's condition XML from the workflow's Rule table.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;
using MinoLix.EMRemindConfig.Web.WebDal;
using MinoLix.Util.DS;
using MinoLix.BaseBusiness;
using MinoLix.Util.Xml;
using NLog;
using System.Text.RegularExpressions;

namespace MinoLix.EMRemindConfig.Web.WebBll
{
    /// <summary>
    /// Holds no fields, so instances share no state; every call builds its own data-access object.
    /// </summary>
    public class EMRemindConfigBLL
    {
        #region 公共方法
  

        /// <summary>
        ///  Get的共方法（提醒配置）
        /// </summary>
        /// <param name="sourceId">来源编号</param>
        /// <param name="funcId">功能编号</param>
        public string GetRemindConfigXML(string sourceId, string funcId)
        {
            // Stays empty when no data is found and when an exception occurs, so callers cannot
            // tell the two cases apart from the result.
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                //获取系统模块及对应字段信息
                DataSet _dsFuncModule = dll.GetRemindConfigData(sourceId, funcId);
                if (!DataSetUtil.IsNullOrEmpty(_dsFuncModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(_dsFuncModule);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged here; it is not rethrown, and the method falls
                // through to return the empty string.
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }

        /// <summary>
        /// Get的共方法(提醒配置表的GUID)
        /// </summary>
        public string GetRemindConfigXMLById(string Guid)
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                // Uses the one-argument overload of GetRemindConfigData, which takes the
                // configuration GUID instead of a source and function pair.
                DataSet _dsFuncModule = dll.GetRemindConfigData(Guid);
                if (!DataSetUtil.IsNullOrEmpty(_dsFuncModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(_dsFuncModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }



        // save
        /// <summary>
        /// 保存数据(提醒配置基础表)
        /// </summary>
        /// <param name="xml">提醒配置数据</param>
        public int SaveRecordRemindConfig(string xml)
        {
            // -1 is the result for empty input and also when the parsed data lacks rows or
            // required columns, because the guarded block below is then skipped.
            int value = -1;
            if (xml == null || xml.Length <= 0)
                return -1;

            // Only the first table of the parsed DataSet is used below.
            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml);

            // Nothing is deleted or saved unless the first table has rows and has all three key
            // columns. The delete uses only the first row's function, source and owner values, so
            // all rows are expected to share them. For example, rows for function 5, source S1 and
            // owner Admin replace every earlier record with that same triple.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds) && ds.Tables[0].Columns.Contains("功能编号") && ds.Tables[0].Columns.Contains("来源编号") && ds.Tables[0].Columns.Contains("责任人"))
            {
                //删除以前记录
                value = new EMRemindConfigDLL().DeleteData(ds.Tables[0].Rows[0]["功能编号"].ToString(), ds.Tables[0].Rows[0]["来源编号"].ToString(), ds.Tables[0].Rows[0]["责任人"].ToString());
                //保存
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // SetAdded only works on a row in the Unchanged state, so AcceptChanges must
                    // come first. Without it, rows that parsing left in another state would make
                    // SetAdded throw.
                    dr.AcceptChanges();
                    // This marks every row as new, so SetData receives the whole table as rows to
                    // add, whatever state parsing left them in.
                    dr.SetAdded();
                }
                // Overwrites the delete result, so the returned value reflects only the save.
                value = new EMRemindConfigDLL().SetData(ds, "EMRemindConfig");
            }
            return value;

        }
        // get
        /// <summary>
        ///   系统模块、字段、动作，以及相关参数
        /// </summary>
        /// <param name="funcid">功能编号</param>
        public string GetSysModuleListById(int funcid)
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                // Unlike the other lookups, this takes the function number as an int.
                DataSet dsSysModule = dll.GetSysModuleListById(funcid);
                if (!DataSetUtil.IsNullOrEmpty(dsSysModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(dsSysModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }
        /// <summary>
        /// Get的共方法(系统模块列表)
        /// </summary>
        public string GetSysModuleList()
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                DataSet dsSysModule = dll.GetSysModuleList();
                if (!DataSetUtil.IsNullOrEmpty(dsSysModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(dsSysModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }
        /// <summary>
        /// Get的共方法(岗位列表)
        /// </summary>
        public string GetPost(string PostID)
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                // The post ID is passed to the data layer unchanged; an empty or null ID is not
                // handled here.
                DataSet dsSysModule = dll.GetPost(PostID);
                if (!DataSetUtil.IsNullOrEmpty(dsSysModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(dsSysModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }
        /// <summary>
        /// Get的共方法(部门列表)
        /// </summary>
        public string GetDepartment(string DepartmentID)
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                DataSet dsSysModule = dll.GetDepartment(DepartmentID);
                if (!DataSetUtil.IsNullOrEmpty(dsSysModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(dsSysModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }
        /// <summary>
        /// Get的共方法(人员列表)
        /// </summary>
        public string GetAllUserPopeDom(string strWhere)
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                // The strWhere text goes to the data layer as is; this method adds nothing to it.
                DataSet dsSysModule = dll.GetAllUserPopeDom(strWhere);
                if (!DataSetUtil.IsNullOrEmpty(dsSysModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(dsSysModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }

        /// <summary>
        /// 设置属性配置数据
        /// </summary>
        /// <param name="strxml">属性配置数据</param>
        public int SetPropertyData(string strxml)
        {
            int value = -1;
            if (strxml == null || strxml.Length <= 0)
                return -1;
            // Parsed into a DataSet; the code then reads Tables[0] directly, so XML that yields no
            // table would throw here, outside any catch.
            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strxml);
            DataSet dsNew = new DataSet();
            DataTable dtNew = new DataTable();
            // Clone copies only the schema of the parsed table, giving dtNew the same columns with
            // no rows.
            dtNew = ds.Tables[0].Clone();
            dtNew.Clear();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // A row is kept if any of the four recipient list columns is non-empty or any
                // reminder flag column holds a value. DBNull.ToString() gives an empty string, so
                // a null counts as empty. For example, a row whose only value is 是否提醒经手人 = "1" is
                // kept, and a row with all of these blank is dropped.
                if (!string.IsNullOrEmpty(dr["提醒岗位列表"].ToString()) || !string.IsNullOrEmpty(dr["提醒岗位全名列表"].ToString()) || !string.IsNullOrEmpty(dr["提醒人列表"].ToString()) || !string.IsNullOrEmpty(dr["提醒人全名列表"].ToString())
                    || dr["是否提醒责任人"].ToString() != "" || dr["是否提醒共享人"].ToString() != "" || dr["是否提醒经手人"].ToString() != "" || dr["是否提醒责任人"].ToString() != "" || dr["是否提醒共享人"].ToString() != "")
                {
                    // Every kept row gets the fixed owner "Admin", whatever owner the input
                    // carried.
                    dr["责任人"] = "Admin";
                    // Rows without a ConfigID get a new GUID; rows that already have one keep it.
                    if (dr["ConfigID"].ToString() == "")
                    {
                        dr["ConfigID"] = (Guid.NewGuid()).ToString();
                    }


                    // The registration date is always overwritten with the server's current local
                    // time.
                    dr["登记日期"] = System.DateTime.Now;
                    dr.AcceptChanges();
                    dr.SetAdded();
                    DataRow r = dtNew.NewRow();
                    r = dr;
                    // Rows.Add(object[]) creates a new row in dtNew from the copied values, and
                    // that new row is in the Added state.
                    dtNew.Rows.Add(r.ItemArray);

                }
            }
            // dtNew is saved even if no row passed the filter. In that case SetData receives an
            // empty table. No earlier records are deleted first.
            dsNew.Tables.Add(dtNew);
            value = new EMRemindConfigDLL().SetData(dsNew, "EMModuleBillRemindConfig");


            return value;

        }
        /// <summary>
        /// 矫正配置(激活）
        /// </summary>
        /// <param name="strxml">configid</param>
        public int ActiviateConfig(string strxml)
        {
            int value = -1;
            if (strxml == null || strxml.Length <= 0)
                return -1;

            // Parses the XML and walks every row of its first table. If the table has no rows, the
            // method returns -1.
            foreach (DataRow dr in MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strxml).Tables[0].Rows)
            {
                // Each call overwrites value, so the result is that of the last row's update.
                value = new EMRemindConfigDLL().UpdateData(dr["configid"].ToString());

            }
            return value;

        }
        /// <summary>
        /// 删除提醒配置数据
        /// </summary>
        /// <param name="strxml">configid</param>
        public int DeleteData(string strxml)
        {
            int value = -1;
            if (strxml == null || strxml.Length <= 0)
                return -1;

            foreach (DataRow dr in MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strxml).Tables[0].Rows)
            {
                // Deletes one configuration per row by its configid; as above, only the last
                // result is returned.
                value = new EMRemindConfigDLL().DeleteData(dr["configid"].ToString());

            }
            return value;

        }

        #endregion




        /// <summary>
        /// Get的共方法（提醒配置）
        /// </summary>
        /// <param name="FunID">功能编号</param>
        public string GetRemindConfigXMLByFuncId(string FunID)
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                //获取系统模块及对应字段信息
                DataSet _dsFuncModule = dll.GetDataByFunctionID(FunID);

                if (!DataSetUtil.IsNullOrEmpty(_dsFuncModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(_dsFuncModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }

        #region 矫正配置
        /// <summary>
        /// 选择视图时显示日期字段方法
        /// </summary>
        public string GetViewDateField(string viewname)
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                // The view name goes to the data layer unchanged to list that view's date fields.
                DataSet dsSysModule = dll.GetViewDateField(viewname);
                if (!DataSetUtil.IsNullOrEmpty(dsSysModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(dsSysModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }

        #endregion


        /// <summary>
        /// 根据主体ID和功能ID获取提醒配置数据
        /// </summary>
        public string GetDataByFuncIDAndPriID(string pricid, int functioid)
        {
            string strXml = string.Empty;
            try
            {
                EMRemindConfigDLL dll = new EMRemindConfigDLL();
                //获取系统模块及对应字段信息
                DataSet _dsFuncModule = dll.GetRemindConfigByFuncIDAndPrincipalID(pricid, functioid);

                if (!DataSetUtil.IsNullOrEmpty(_dsFuncModule))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(_dsFuncModule);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }


        /// <summary>
        ///   设置功能模块配置
        /// </summary>
        /// <param name="strxml">设置的值</param>
        public int SetModuleData(string strxml)
        {
            int value = -1;
            if (strxml == null || strxml.Length <= 0)
                return -1;

            // Works like SaveRecordRemindConfig but without the source column, so the delete key
            // is only function and owner.
            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strxml);


            // The delete uses the first row's function number and owner. Every record matching
            // that pair is replaced by the incoming rows.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds) && ds.Tables[0].Columns.Contains("功能编号") && ds.Tables[0].Columns.Contains("责任人"))
            {


                //删除以前记录
                value = new EMRemindConfigDLL().DeleteDataByFuncIdAndPricId(ds.Tables[0].Rows[0]["功能编号"].ToString(), ds.Tables[0].Rows[0]["责任人"].ToString());
                //保存
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // This is the same state reset as in SaveRecordRemindConfig, so SetData sees
                    // each row as Added.
                    dr.AcceptChanges();
                    dr.SetAdded();
                }
                // Only the insert result is returned; the delete result above is discarded.
                value = new EMRemindConfigDLL().SetData(ds, "EMRemindConfig");

            }
            return value;

        }
        /// <summary>
        /// 获取功能模块的数据库表的数据
        /// </summary>
        /// <param name="Funid">功能编号</param>
        public string GetDataTableFieldData(string Funid)
        {
            string strXml = string.Empty;
            try
            {
                // Uses FuncModuleDAO instead of EMRemindConfigDLL and asks for the columns of the
                // function's table.
                FuncModuleDAO dll = new FuncModuleDAO();
                // Convert.ToInt32 turns "12" into 12 and a null string into 0. A non-numeric
                // string such as "abc" throws FormatException, which the catch logs, and the
                // method then returns an empty string.
                DataSet da = dll.GetColumnListByFuncId(Convert.ToInt32(Funid), DataType.EmployeeBH);
                if (!DataSetUtil.IsNullOrEmpty(da))
                {
                    strXml = DSXmlConvertor.GetXmlFromDS(da);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }
        #region 业务引擎配置

        /// <summary>
        /// Returns the business engine detail rows for one node ID as XML.
        /// </summary>
        public string GetBusinessDetialData(string NodeID)
        {
            string strXml = string.Empty;

            try
            {
                MinoLix.EMRemindConfig.Web.WebDal.EMRemindConfigDLL dll = new EMRemindConfigDLL();

                DataSet ds = dll.GetBusinessDetialData(NodeID);
                if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
                {
                    strXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                }


            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }
        /// <summary>
        /// Returns the detail rows that belong to one flow as XML.
        /// </summary>
        public string GetBusinessDetialDatabyFlowID(string FlowID)
        {
            string strXml = string.Empty;

            try
            {
                MinoLix.EMRemindConfig.Web.WebDal.EMRemindConfigDLL dll = new EMRemindConfigDLL();

                DataSet ds = dll.GetBusinessDetialDatabyFlowID(FlowID);
                if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
                {
                    strXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                }


            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }
        /// <summary>
        /// Looks up business engine header data by flow image name.
        /// </summary>
        public string GetBusinessData(string FlowImageName)
        {
            string strXml = string.Empty;

            try
            {
                MinoLix.EMRemindConfig.Web.WebDal.EMRemindConfigDLL dll = new EMRemindConfigDLL();

                DataSet ds = dll.GetBusinessData(FlowImageName);
                if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
                {
                    strXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                }

            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }
        /// <summary>
        /// Looks up business engine header data by its ID.
        /// </summary>
        public string GetBusinessDataById(string id)
        {
            string strXml = string.Empty;

            try
            {
                MinoLix.EMRemindConfig.Web.WebDal.EMRemindConfigDLL dll = new EMRemindConfigDLL();

                DataSet ds = dll.GetBusinessDataById(id);
                if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
                {
                    strXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                }

            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }

        /// <summary>
        /// The parameterless overload returns all business engine header data.
        /// </summary>
        public string GetBusinessData()
        {
            string strXml = string.Empty;

            try
            {
                MinoLix.EMRemindConfig.Web.WebDal.EMRemindConfigDLL dll = new EMRemindConfigDLL();

                DataSet ds = dll.GetBusinessData();
                if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
                {
                    strXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                }

            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }
            return strXml;
        }

        /// <summary>
        /// Inserts detail rows into 业务引擎配置明细表 without deleting anything first. Rows that already
        /// exist must be removed by the caller, for example through DeleteBusinessDetialData.
        /// </summary>
        public int SetBusinessDetialData(string strxml)
        {
            int value = -1;
            if (strxml == null || strxml.Length <= 0)
                return -1;

            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strxml);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dr.AcceptChanges();
                    dr.SetAdded();
                }
                value = new EMRemindConfigDLL().SetData(ds, "业务引擎配置明细表");

            }
            return value;
        }
        /// <summary>
        /// Saves header rows into 业务引擎配置表. For each incoming row, the details of its 流程编号 are
        /// deleted first.
        /// </summary>
        public int SetBusinessData(string strxml)
        {
            int value = -1;
            if (strxml == null || strxml.Length <= 0)
                return -1;

            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strxml);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dr.AcceptChanges();
                    dr.SetAdded();
                    // Only the detail rows of each flow are deleted here; existing header rows for
                    // that flow are not removed before the insert.
                    value = new EMRemindConfigDLL().DeleteBusinessDetailDataByFlowID(dr["流程编号"].ToString());

                }
                // This save result replaces the per-row delete results as the return value.
                value = new EMRemindConfigDLL().SetData(ds, "业务引擎配置表");

            }
            return value;

        }

        /// <summary>
        /// Removes each flow's details before its header, one flow per XML row. The return value is
        /// the header delete result for the last row.
        /// </summary>
        public int DeleteBusinessData(string strxml)
        {
            int value = -1;
            if (strxml == null || strxml.Length <= 0)
                return -1;

            foreach (DataRow dr in MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strxml).Tables[0].Rows)
            {
                value = new EMRemindConfigDLL().DeleteBusinessDetailDataByFlowID(dr["流程编号"].ToString());
                value = new EMRemindConfigDLL().DeleteBusinessData(dr["流程编号"].ToString());

            }
            return value;

        }

        /// <summary>
        /// Takes a plain node ID rather than XML. It returns -1 for a null or empty ID and
        /// otherwise the data layer's result.
        /// </summary>
        public int DeleteBusinessDetialData(string NodeID)
        {
            int value = -1;
            if (NodeID != null && NodeID.Length > 0)
            {
                value = new EMRemindConfigDLL().DeleteBusinessDetialData(NodeID);
            }
            return value;
        }

        /// <summary>
        /// 获取业务岗位的保存后的配置
        /// </summary>
        /// <param name="strxml">businessdetail的strxml</param>
        /// <param name="xml">workflow的strXml（提供保存之前的dt or null）</param>
        public int SetBusinessDetialDataAfterSave(string strxml, string xml)
        {
            int value = -1;

            // The workflow XML is not checked here; a null value reaches ChangerConstraintsXMLStr
            // unchanged.
            if (strxml == null || strxml.Length <= 0)
                return -1;

            DataSet dtNode = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strxml);
            // Only the table count is checked. An empty first table still goes to UpdateFlowStep,
            // which then saves zero rows.
            if (dtNode != null && dtNode.Tables.Count > 0)
            {
                // get data step 
                value = UpdateFlowStep(dtNode, xml);
            }
            return value;
        }

        /// <summary>
        /// update the constraint step;
        /// </summary>
        /// <param name="dtNode">节点配置数据</param>
        /// <param name="xml">workflow的strXml</param>
        public int UpdateFlowStep(DataSet dtNode, string xml)
        {

            // For each node row, the workflow XML is parsed again by ChangerConstraintsXMLStr, and
            // the node's 条件表达式 is replaced with the rules leaving that node.
            foreach (DataRow drs in dtNode.Tables[0].Rows)
            {
                drs["条件表达式"] = ChangerConstraintsXMLStr(xml, drs["节点编号"].ToString());
                drs.AcceptChanges();
                // The rows are reset to Added so that SetData gets all of them, as in the other
                // save methods.
                drs.SetAdded();
            }

            return new EMRemindConfigDLL().SetData(dtNode, "业务引擎配置明细表");
        }
        /// <summary>
        /// Builds an XML string with a Condition table (expression, result, result type, target
        /// activity) and a Default table (target activity) from the Rule rows whose BeginActivityID
        /// matches ActivityID. It returns an empty string if the workflow XML has no rows or no
        /// Rule rows.
        /// </summary>
        public string ChangerConstraintsXMLStr(string xmlStr, string ActivityID)
        {
            string xmlStr1 = string.Empty;

            // A bare " & " is not valid XML, so it is turned into " and " before parsing and
            // turned back at the Expression assignment. For example, "x=1 & y=2" is parsed as "x=1
            // and y=2" and stored as "x=1 & y=2". A null xmlStr makes Regex.Replace throw
            // ArgumentNullException, which nothing in this class catches.
            xmlStr = System.Text.RegularExpressions.Regex.Replace(xmlStr, " & ", " and ");

            DataSet newDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlStr);
            DataSet newOuterDataSet = new DataSet();
            // If parsing yields no rows, xmlStr1 stays empty and that empty string is returned.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(newDS))
            {
                DataTable dtRule = newDS.Tables["Rule"];
                if (dtRule == null || dtRule.Rows.Count <= 0)
                {
                    return "";
                }
                // Single quotes are doubled so the ID is a valid string literal in the DataTable
                // filter expression. A null ID becomes '' and matches only an empty
                // BeginActivityID. Rows are sorted by IsDefaultPath ascending.
                DataRow[] ruleSelect = dtRule.Select("BeginActivityID='" + (ActivityID ?? "").Replace("'", "''") + "'", "IsDefaultPath asc");
                DataTable newDefaultDataTable = CreateDefaultDataTable();
                DataTable newConstraintsDataTable = CreateConstraintsDataTable();
                for (int i = 0; i < ruleSelect.Length; i++)
                {
                    // A blank or whitespace-only condition means a default path, so only its
                    // target activity is recorded.
                    if (string.IsNullOrWhiteSpace(ruleSelect[i]["RuleCondition"].ToString().Trim()))
                    {
                        DataRow drwNewDefault = newDefaultDataTable.NewRow();
                        drwNewDefault["ActivityId"] = ruleSelect[i]["EndActivityID"].ToString();
                        newDefaultDataTable.Rows.Add(drwNewDefault);
                    }
                    // A non-blank condition goes to the Condition table together with its result
                    // and result type.
                    if (!string.IsNullOrWhiteSpace(ruleSelect[i]["RuleCondition"].ToString().Trim()))
                    {
                        DataRow drwConstraints = newConstraintsDataTable.NewRow();
                        // This restores the " & " form that was replaced before parsing.
                        drwConstraints["Expression"] = System.Text.RegularExpressions.Regex.Replace(ruleSelect[i]["RuleCondition"].ToString(), " and ", " & ");
                        drwConstraints["ActivityId"] = ruleSelect[i]["EndActivityID"].ToString();
                        drwConstraints["Result"] = ruleSelect[i]["RuleResult"].ToString();
                        drwConstraints["ResultType"] = ruleSelect[i]["RuleResultType"].ToString();
                        newConstraintsDataTable.Rows.Add(drwConstraints);
                    }
                }
                newConstraintsDataTable.AcceptChanges();
                newDefaultDataTable.AcceptChanges();
                // Condition is added before Default, so its elements come first in the XML that
                // GetXml produces.
                newOuterDataSet.Tables.Add(newConstraintsDataTable);
                newOuterDataSet.Tables.Add(newDefaultDataTable);
                // GetXml writes both tables under the DataSet's root element. The element names
                // come from the table and column names set in the two factory methods.
                xmlStr1 = newOuterDataSet.GetXml();
            }
            return xmlStr1;
        }

        /// <summary>
        /// 创建默认节点表
        /// </summary>
        /// <returns></returns>
        private DataTable CreateDefaultDataTable()
        {
            // The collection initializer adds ActivityId as a string column by name. The table
            // name becomes the element name in the generated XML.
            return new DataTable { TableName = "Default", Columns = { "ActivityId" } };
        }

        /// <summary>
        /// 创建条件节点表
        /// </summary>
        /// <returns></returns>
        private DataTable CreateConstraintsDataTable()
        {
            // The column names become the element names that the condition XML carries for each
            // rule.
            return new DataTable
                {
                    TableName = "Condition",
                    Columns = { "Expression", "Result", "ResultType", "ActivityId" }
                };
        }


        /// <summary>
        /// 改变是否激活状态
        /// </summary>
        /// <returns></returns>
        public int UpdateStatus(string FlowID, bool bFlag)
        {

            // The flow ID and flag go straight to the data layer, with no input check and no
            // exception handling.
            return new EMRemindConfigDLL().UpdateStatus(FlowID, bFlag);

        }
        #endregion
    }
}

/*
 * Turns the stored design of one function, identified by its function id, into form-control XML,
 * and assembles a record's master and detail data as XML. CreateFormControls reads the
 * input-control rows for the main form or the detail grid. It adjusts their read-only and visible
 * flags by open type and by post permissions. It then hands them, with display, tab, position,
 * group-box, combo and global-config data, to a ClientForm that builds tab pages and serializes
 * them. The private Get helpers each run one parameterized query by function id through the
 * data-access object made in the constructor. Public methods return a bool and pass logged
 * exception text out through errMsg.
 */
namespace ContractMgrService.ROService.ClientUIServer
{
    using ContractMgrService.ROService.AdminTools.GlobalConfig;
    using ContractMgrService.ROService.AdminTools.UserAndRoleService;
    using ContractMgrService.ROService.Common;
    using MinoLix.ClientControlCreator;
    using MinoLix.Common.EmException;
    using MinoLix.DataBaseClient;
    using MinoLix.DataCache;
    using MinoLix.EMData;
    using MinoLix.HandCream;
    using MinoLix.Util.DS;
    using MinoLix.Util.Str;
    using MinoLix.Util.Xml;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Holds only the two objects set in its constructor, so each CreateFormControls call works on
    /// its own ClientForm and freshly fetched data sets, and nothing from one call is kept for the
    /// next.
    /// </summary>
    internal class ClientUIControls
    {
        /// <summary>
        /// 数据访问工厂
        /// </summary>
        private IEMDataAccess dataAccessFactory;

        /// <summary>
        /// DataCache
        /// </summary>
        private DataCacheFactory dataCache;

        /// <summary>
        /// Initializes a new instance of the ClientUIControls class.
        /// </summary>
        public ClientUIControls()
        {
            // Every query helper in this class goes through this one data-access object, and so
            // does the CopyAdd configuration lookup.
            this.dataAccessFactory = DataAccessCreator.Create();
            // Read only by GetBaseDataDS, which finds combo-box control rows and base-data
            // dictionaries in the cache instead of querying for them.
            this.dataCache = new DataCacheFactory();
        }

        /// <summary>
        /// Selects the serialization used by GetMasterAndDetailRecordSetXML. XmlSchema sends the
        /// master table through ToMainTableSchemaXml and Xml sends it through ToMainTableXml, while
        /// the detail tables are serialized the same way for both.
        /// </summary>
        public enum ResultType
        {
            XmlSchema,

            Xml
        }

        #region 创建服务器控件

        /// <summary>
        /// 构造服务器控件类
        /// </summary>
        /// <param name="emgnid">EMGNID</param>
        /// <param name="OpenType">打开类型 DefaultEdit;已经保存的单据打开方式</param>
        /// <param name="createType">创建控件类型 Main;Detail</param>
        /// <param name="dataVindicateXml">数据Xml形式</param>
        /// <param name="serializedFormControls">可以在客户端和web端转化成控件的Xml形式</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>创建控件状态</returns>
        public bool CreateFormControls(int emgnid, string postId, string OpenType, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
            // Stays false unless every step inside the try completes; the catch sets it false
            // again and fills errMsg.
            bool result = false;
            serializedFormControls = string.Empty;
            errMsg = string.Empty;

            // Read before the try, so a failure of this query reaches the caller as an exception
            // instead of through errMsg. Its first row later supplies the key-field column name
            // for CopyAdd and the self-audit flag.
            DataSet moduleListDataset = this.GetModuleListDataSet(emgnid);

            ClientForm clientForm = new ClientForm();
            try
            {
                // 设置控件状态,true:启用和作废的操作控件, false:启用和作废的操作控件是不可见的
                clientForm.ControlFlag = controlState;

                //-----------------------针对不同的浏览器创建控件------------------------
                IEMHandCreamForServer emHandCreamForServer = new MinoLix.HandCream.EMHandCream();
                // Only the WordCompare value enables word-compare controls on the form; any other
                // value returned by the server disables them.
                if (emHandCreamForServer.GetWordCompareType() == EMWordCompareTypeEnum.WordCompare)
                {
                    clientForm.ISCreatWordCompare = true;
                }
                else
                {
                    clientForm.ISCreatWordCompare = false;
                }

                // The function's original table structure, passed to the form alongside the
                // control rows; it may be null, as GetSourceTableData explains.
                clientForm.SourceDataSet = this.GetSourceTableData(emgnid);

                DataSet dataVindicateDataSet = new DataSet();

                // An empty or null XML string leaves the record data null. The DefaultEdit, Supply
                // and CopyAdd branches below read its first row, so they need a non-empty
                // dataVindicateXml; without one the access throws and the catch turns it into
                // errMsg.
                if (string.IsNullOrEmpty(dataVindicateXml))
                {
                    dataVindicateDataSet = null;
                }
                else
                {
                    dataVindicateDataSet = DSXmlConvertor.GetDSFromXml(dataVindicateXml);
                }

                DataSet inputUIControlDataSet = null;
                // Stays null in the detail branch, so the 责任人 restrictions further down apply only
                // to main forms.
                DataSet mainPopedomData = null;
                // Only the exact text "Main" builds main-form controls; any other createType,
                // including null or "Detail", takes the detail-grid branch.
                if (createType == "Main")
                {
                    // One row per main-form field; the code below relies on its EMFieldName,
                    // EMReadOnlyMark, EMFieldVisible and EMPermitmodifyAfterApprove columns.
                    inputUIControlDataSet = this.GetInputUIControls(emgnid);

                    // With an empty OpenType, as the shorter overload passes, none of the
                    // open-type rules run and only the visibility permissions below are applied.
                    if (!string.IsNullOrEmpty(OpenType))
                    {
                        // DefaultEdit makes every field that already holds a value editable. For
                        // example, if the record's first row has Amount = "100", the Amount
                        // control gets EMReadOnlyMark false; a field whose value is empty or
                        // DBNull keeps the flag the view gave it.
                        if (OpenType == "DefaultEdit")
                        {
                            foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                            {
                                // Looks up the record column with the same name as the control, so
                                // every EMFieldName must exist as a column in the record's first
                                // table or the DataRow indexer throws.
                                if (!string.IsNullOrEmpty(dataVindicateDataSet.Tables[0].Rows[0][item["EMFieldName"].ToString()].ToString()))
                                {
                                    item["EMReadOnlyMark"] = false;
                                }
                            }

                            // Commits the flag edits so each row's current values become its
                            // original values before the data set is handed on.
                            inputUIControlDataSet.AcceptChanges();
                        }

                        // Supply is the reverse of DefaultEdit: every field that already holds a
                        // value is locked, so only empty fields stay open, and NoRenewFieldList
                        // below can lock more.
                        if (OpenType == "Supply")
                        {
                            foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                            {
                                if (!string.IsNullOrEmpty(dataVindicateDataSet.Tables[0].Rows[0][item["EMFieldName"].ToString()].ToString()))
                                {
                                    item["EMReadOnlyMark"] = true;
                                }
                            }

                            inputUIControlDataSet.AcceptChanges();
                        }

                        // CopyAdd prepares a copied record. The key field, whose column name comes
                        // from the module list's 关键字段名称 column, gets the literal text 自动编号, and
                        // the fields configured for this function in EMForbidFieldValDefaultConfig
                        // are blanked.
                        if (OpenType == "CopyAdd")
                        {
                            // 对关键字段设置自动编码
                            dataVindicateDataSet.Tables[0].Rows[0][moduleListDataset.Tables[0].Rows[0]["关键字段名称"].ToString()] = "自动编号";
                            // The configuration is matched on its GNID column; when it has no
                            // rows, only the key field is changed.
                            string emForbidFieldValDefaultConfigSql = SqlUtil.GetSelSql(null, "EMForbidFieldValDefaultConfig", "GNID=@EMGNID");
                            EMParameterList emForbidFieldValDefaultConfigParameters = new EMParameterList();
                            emForbidFieldValDefaultConfigParameters.Add("@EMGNID", emgnid);
                            DataSet emForbidFieldValDefaultConfigDs = this.dataAccessFactory.GetDBDataSet(emForbidFieldValDefaultConfigSql, emForbidFieldValDefaultConfigParameters);

                            if (!DataSetUtil.IsEmptyRows(emForbidFieldValDefaultConfigDs))
                            {
                                // Fields is a comma list of column names, and names that are not
                                // columns of the record table are skipped. For example, "A,B" with
                                // only column A present sets A to DBNull and ignores B.
                                string[] fieldValue = emForbidFieldValDefaultConfigDs.Tables[0].Rows[0]["Fields"].ToString().Split(',');
                                foreach (string str in fieldValue)
                                {
                                    if (dataVindicateDataSet.Tables[0].Columns.Contains(str))
                                    {
                                        dataVindicateDataSet.Tables[0].Rows[0][str] = DBNull.Value;
                                    }
                                }
                            }
                        }

                        // WFEdit locks every field whose EMPermitmodifyAfterApprove is DBNull or
                        // parses to 0; any other integer leaves the view's flag. A value that is
                        // not an integer makes int.Parse throw.
                        if (OpenType == "WFEdit")
                        {
                            foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                            {
                                if (item["EMPermitmodifyAfterApprove"] == DBNull.Value)
                                {
                                    item["EMReadOnlyMark"] = true;
                                }
                                else if (int.Parse(item["EMPermitmodifyAfterApprove"].ToString()) == 0)
                                {
                                    item["EMReadOnlyMark"] = true;
                                }
                            }
                        }
                    }

                    //// 写入值
                    clientForm.DVindicatorData = dataVindicateDataSet;

                    // 记录字段是否可见和是否只读的XML!
                    try
                    {
                        UserAndRoleManager userAndRoleServer = new UserAndRoleManager();
                        string localFieldata;
                        string localFielerryMsg;
                        // errMsg receives this call's message. When the call returns false, the
                        // permission rules are skipped and the form is still built.
                        if (userAndRoleServer.GetFieldPopedomData(postId, emgnid, out localFieldata, out localFielerryMsg, out errMsg))
                        {
                            DataSet popedomData = DSXmlConvertor.GetDSFromXml(localFieldata);
                            // Kept for the 责任人 check further down, which reads the same permission
                            // row again.
                            mainPopedomData = popedomData;
                            if (!(DataSetUtil.IsEmptyRows(popedomData)))
                            {
                                // Hides the fields in NoVisibleFieldList for every open type. An
                                // empty list splits into one empty name, which changes only a row
                                // whose EMFieldName is empty.
                                string[] noVisibleField = popedomData.Tables[0].Rows[0]["NoVisibleFieldList"].ToString().Split(',');
                                foreach (string noVisibleFieldName in noVisibleField)
                                {
                                    foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                                    {
                                        // The break stops at the first matching control, so if two
                                        // rows share a field name only the first is changed.
                                        if (item["EMFieldName"].ToString() == noVisibleFieldName)
                                        {
                                            item["EMFieldVisible"] = false;
                                            break;
                                        }
                                    }
                                }

                                // Permission locks only set read-only marks, so they can tighten
                                // but never reopen what the open-type rules left. Edit uses
                                // NoModifyFieldList and Supply uses NoRenewFieldList; other open
                                // types get no permission locks.
                                if (OpenType == "Edit")
                                {
                                    string[] noModifyField = popedomData.Tables[0].Rows[0]["NoModifyFieldList"].ToString().Split(',');
                                    foreach (string noModifyFieldName in noModifyField)
                                    {
                                        foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                                        {
                                            if (item["EMFieldName"].ToString() == noModifyFieldName)
                                            {
                                                item["EMReadOnlyMark"] = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (OpenType == "Supply")
                                {
                                    string[] noModifyField = popedomData.Tables[0].Rows[0]["NoRenewFieldList"].ToString().Split(',');
                                    foreach (string noModifyFieldName in noModifyField)
                                    {
                                        foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                                        {
                                            if (item["EMFieldName"].ToString() == noModifyFieldName)
                                            {
                                                item["EMReadOnlyMark"] = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                inputUIControlDataSet.AcceptChanges();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // Tells ClientForm to lay the controls out as a main form; the detail branch
                    // sets Detail instead.
                    clientForm.ControlType = ClientForm.CreateControlType.Main;
                    clientForm.InputUIControl = inputUIControlDataSet;
                }
                else
                {
                    // In this branch the parsed record data is not given to the form and no
                    // open-type rule runs; only the permission lists below change the grid's
                    // flags.
                    inputUIControlDataSet = this.GetFormDetailGridUIControl(emgnid);

                    // 记录字段是否可见和是否只读的XML!
                    try
                    {
                        UserAndRoleManager userAndRoleServer = new UserAndRoleManager();
                        string localFieldata;
                        if (userAndRoleServer.GetFieldDetailPopedomData(postId, emgnid, out localFieldata, out errMsg))
                        {
                            DataSet popedomData = DSXmlConvertor.GetDSFromXml(localFieldata);
                            // The permission data can hold rows for several detail tables. The
                            // filter picks rows whose DetailTableGNID equals this function id, and
                            // only the first match is used; for example, emgnid 12 builds the
                            // filter "DetailTableGNID=12".
                            if (!(DataSetUtil.IsEmptyRows(popedomData)) && popedomData.Tables[0].Select("DetailTableGNID=" + emgnid).Length > 0)
                            {
                                string[] noVisibleField = popedomData.Tables[0].Select("DetailTableGNID=" + emgnid)[0]["NoVisibleFieldList"].ToString().Split(',');
                                foreach (string noVisibleFieldName in noVisibleField)
                                {
                                    foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                                    {
                                        if (item["EMFieldName"].ToString() == noVisibleFieldName)
                                        {
                                            item["EMFieldVisible"] = false;
                                            break;
                                        }
                                    }
                                }

                                // Same lock rules as the main form: Edit applies NoModifyFieldList
                                // and Supply applies NoRenewFieldList, each only adding read-only
                                // marks.
                                if (OpenType == "Edit")
                                {
                                    string[] noModifyField = popedomData.Tables[0].Select("DetailTableGNID=" + emgnid)[0]["NoModifyFieldList"].ToString().Split(',');
                                    foreach (string noModifyFieldName in noModifyField)
                                    {
                                        foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                                        {
                                            if (item["EMFieldName"].ToString() == noModifyFieldName)
                                            {
                                                item["EMReadOnlyMark"] = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (OpenType == "Supply")
                                {
                                    string[] noModifyField = popedomData.Tables[0].Select("DetailTableGNID=" + emgnid)[0]["NoRenewFieldList"].ToString().Split(',');
                                    foreach (string noModifyFieldName in noModifyField)
                                    {
                                        foreach (DataRow item in inputUIControlDataSet.Tables[0].Rows)
                                        {
                                            if (item["EMFieldName"].ToString() == noModifyFieldName)
                                            {
                                                item["EMReadOnlyMark"] = true;
                                                break;
                                            }
                                        }
                                    }
                                }


                                inputUIControlDataSet.AcceptChanges();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    clientForm.ControlType = ClientForm.CreateControlType.Detail;
                    clientForm.InputUIControl = inputUIControlDataSet;
                }

                //// 加载所有显示类型控件
                clientForm.DispUIControl = this.GetDispUIControls(emgnid);

                //// 加载所有TabSheet类型控件
                clientForm.TabSheetUIControl = this.GetTabSheetUIControls(emgnid);

                //// 加载控件位置
                clientForm.ControlPositionDs = this.GetControlPosition(emgnid);

                #region 设置自动审核

                // AllowChecked comes from the module list's 允许自行审核 column, and it is false when
                // there is no module-list row or the value is DBNull. Otherwise the text must
                // parse as a bool, so "True" gives true and any other text makes bool.Parse throw.
                if (!DataSetUtil.IsEmptyRows(moduleListDataset))
                {
                    DataRow moduleListRow = moduleListDataset.Tables[0].Rows[0];

                    clientForm.AllowChecked = moduleListRow["允许自行审核"] != DBNull.Value && bool.Parse(moduleListRow["允许自行审核"].ToString()) ? true : false;
                }
                else
                {
                    clientForm.AllowChecked = false;
                }

                #endregion 设置自动审核

                #region 禁止修改自动责任人

                GlobalConfigServer globalConfigServer = new GlobalConfigServer();
                string returnSysConfigXml;
                string returnSysConfigError;
                globalConfigServer.GetConfig(out returnSysConfigXml, out returnSysConfigError);
                // Global settings are read on every call, and the returned XML must hold at least
                // one row. Its first row supplies both 允许修改自动责任人 and 小数位数, the value used for
                // MaxMoneyNumeric; each is parsed with Parse, so an empty value throws.
                DataRow sysConfigInfo = DSXmlConvertor.GetDSFromXml(returnSysConfigXml).Tables[0].Rows[0];

                {
                    // 设置默认禁止修改自动责任人
                    bool isAllowModifyPrincipal = bool.Parse(sysConfigInfo["允许修改自动责任人"].ToString());
                    // Starts from the global setting. Only when it allows changes and a main-form
                    // permission row exists can a 责任人 entry turn it off: one in NoModifyFieldList
                    // for Edit, or in NoRenewFieldList for Supply. A global false is never turned
                    // on here.
                    clientForm.AllowModifyPrincipal = isAllowModifyPrincipal;
                    if (!DataSetUtil.IsEmptyRows(mainPopedomData))
                    {
                        if (isAllowModifyPrincipal)
                        {
                            if (OpenType == "Edit")
                            {
                                string[] noModifyField = mainPopedomData.Tables[0].Rows[0]["NoModifyFieldList"].ToString().Split(',');
                                foreach (string noModifyFieldName in noModifyField)
                                {
                                    if (noModifyFieldName == "责任人")
                                    {
                                        clientForm.AllowModifyPrincipal = false;
                                    }
                                }
                            }

                            if (OpenType == "Supply")
                            {
                                string[] noModifyField = mainPopedomData.Tables[0].Rows[0]["NoRenewFieldList"].ToString().Split(',');
                                foreach (string noModifyFieldName in noModifyField)
                                {
                                    if (noModifyFieldName == "责任人")
                                    {
                                        clientForm.AllowModifyPrincipal = false;
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion 禁止修改自动责任人

                #region 加载分组框控件
                // Group-box rows come from EMUIOtherControl filtered on its GNID column, unlike
                // the other layout queries, which filter on EMGNID.
                clientForm.GroupBoxcontrolDs = this.GetControlGroupBox(emgnid);
                #endregion

                //// 环境需要小数位数的配置
                clientForm.MaxMoneyNumeric = int.Parse(sysConfigInfo["小数位数"].ToString());

                //// 创建下拉组合框类
                IComboBoxData comboBox = new ComboBoxDataImpl();

                //// 加载下拉组合框中的基础数据
                comboBox.BaseDataDSList = this.GetBaseDataDS(emgnid, createType);

                //// 加载下拉组合框中固定数据的中英文数据
                comboBox.IsFixComboLanguage = true;
                // Combo data comes from two sources: base-data dictionaries keyed by dictionary id
                // from GetBaseDataDS, and this function's fixed combo items keyed by the function
                // id.
                comboBox.FixComboValueLanguage = this.GetFixComboValueLanguageDS(emgnid);

                //// 传递下拉组合框数据
                clientForm.ComboBox = comboBox;

                //// 生成UI DOM
                clientForm.CreateTabPages(emgnid, language, ieVersion);

                // 生成XML
                serializedFormControls = clientForm.ToXml();

                //// 释放内存, 一定得释放内存包括Label控件
                if (clientForm.TabPages.Count > 0)
                {
                    // The same clearing runs on the failure path, so built tab pages are released
                    // whether or not serialization succeeded.
                    clientForm.TabPages.Clear();
                }

                result = true;
            }
            catch (Exception ex)
            {
                result = false;

                // Logs the exception and returns its message to the caller; serializedFormControls
                // keeps whatever was assigned before the failure.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);

                //// 释放内存, 一定得释放内存包括Label控件
                if (clientForm.TabPages.Count > 0)
                {
                    clientForm.TabPages.Clear();
                }
            }

            return result;
        }

        /// <summary>
        /// 构造服务器控件类
        /// </summary>
        /// <param name="emgnid">EMGNID</param>
        /// <param name="createType">创建控件类型 Main;Detail</param>
        /// <param name="dataVindicateXml">数据Xml形式</param>
        /// <param name="serializedFormControls">可以在客户端和web端转化成控件的Xml形式</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>创建控件状态</returns>
        public bool CreateFormControls(int emgnid, string postId, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
           // Passes an empty OpenType, so the form gets visibility permissions only: no open-type
           // rule, no Edit or Supply lock, and no change to the 责任人 setting.
           return this.CreateFormControls(emgnid, postId, string.Empty, language, ieVersion, createType, dataVindicateXml, controlState, out serializedFormControls, out errMsg);
        }

        /// <summary>
        /// 获取原始表结构
        /// </summary>
        /// <param name="emgnid">功能编号</param>
        /// <returns>返回获取的原始表结构 "MainTable" Or "DetailTable"</returns>
        private DataSet GetSourceTableData(int emgnid)
        {
            // Stays null when GetTableSchemaXml returns false, and that call's error text is
            // dropped, so callers see only the missing data set.
            DataSet sourceDataset = null;
            string returnTableSchemaXml;
            string errMsg;
           
            FunIDQuery emFunIDQueryServer = new FunIDQuery();

            if (emFunIDQueryServer.GetTableSchemaXml(emgnid, out returnTableSchemaXml, out errMsg))
            {
                sourceDataset = DSXmlConvertor.GetDSFromXml(returnTableSchemaXml);
            }

            return sourceDataset;
        }

        /// <summary>
        /// 获取当前模块的控件上次保存的位置
        /// </summary>
        /// <param name="EMGNID">功能ID</param>
        /// <param name="controlPosXml">获取的控件位置Xml文件</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true, 处理成功; false, 处理失败</returns>
        public bool GetControlsPos(int EMGNID, out string controlPosXml, out string errMsg)
        {
            bool result = false;
            controlPosXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                string strSql = SqlUtil.GetSelSql(null, "EMDesignControlPos", "EMGNID=@EMGNID");
                EMParameterList parametersList = new EMParameterList();
                parametersList.Add("@EMGNID", EMGNID);
                DataSet controlPosDataSet = this.dataAccessFactory.GetDBDataSet(strSql, parametersList);
                // Success needs at least one saved position row; an empty result returns false
                // with the fixed message 没有数据 rather than empty XML.
                if (controlPosDataSet.Tables[0].Rows.Count > 0)
                {
                    // DataSet.GetXml writes the rows without an inline schema, so the caller
                    // receives only values.
                    controlPosXml = controlPosDataSet.GetXml();
                    result = true;
                }
                else
                {
                    errMsg = "没有数据";
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 获得表单数据装配数据
        /// </summary>
        /// <param name="EMGNID">功能编号</param>
        /// <param name="keyFieldValue">关键字段值</param>
        /// <param name="operState">操作状态</param>
        /// <param name="userId">用户编号</param>
        /// <param name="masterRecordSetXML">装配表单主表数据</param>
        /// <param name="detailRecordSetXML">装配表单子表数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true, 装配数据成功; false, 装配数据失败.</returns>
        public bool GetMasterAndDetailRecordSetXML(int EMGNID, object keyFieldValue, string operState, string userId, out string masterRecordSetXML, out string detailRecordSetXML, out string errMsg)
        {
            // Defaults to ResultType.Xml, so the master table goes through ToMainTableXml rather
            // than the schema serializer.
            return this.GetMasterAndDetailRecordSetXML(EMGNID, keyFieldValue, operState, userId, ClientUIControls.ResultType.Xml, out masterRecordSetXML, out detailRecordSetXML, out errMsg);
        }

        /// <summary>
        /// 获得表单数据装配数据
        /// </summary>
        /// <param name="EMGNID">功能编号</param>
        /// <param name="keyFieldValue">关键字段值</param>
        /// <param name="operState">状态</param>
        /// <param name="userId">用户编号</param>
        /// <param name="sType">返回 表名 以及 结构</param>
        /// <param name="masterRecordSetXML">装配表单主表数据</param>
        /// <param name="detailRecordSetXML">装配表单子表数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true, 装配数据成功; false, 装配数据失败.</returns>
        public bool GetMasterAndDetailRecordSetXML(int EMGNID, object keyFieldValue, string operState, string userId, ClientUIControls.ResultType sType, out string masterRecordSetXML, out string detailRecordSetXML, out string errMsg)
        {
            bool result = false;
            masterRecordSetXML = string.Empty;
            detailRecordSetXML = string.Empty;
            errMsg = string.Empty;
            try
            {
                AssemblyData dataAssembly = new AssemblyData();
                dataAssembly.KeyFieldValue = keyFieldValue;
                dataAssembly.Gnid = EMGNID;

                // Only the exact text "Add" marks the assembly as appending a new record; any
                // other state, including null, assembles an existing one. The same text is also
                // passed on as OpenMode.
                if (operState == "Add")
                {
                    dataAssembly.UserID = userId;
                    dataAssembly.IsAppending = true;
                }
                else
                {
                    dataAssembly.UserID = userId;
                    dataAssembly.IsAppending = false;
                }

                dataAssembly.OpenMode = operState;
                // Runs after all inputs above are set, and the serializers below read
                // EMModuleDataSet from the same object afterwards.
                dataAssembly.DoDataAssembly();
                if (ClientUIControls.ResultType.XmlSchema == sType)
                {
                    masterRecordSetXML = DataSetCollectionSerializer.ToMainTableSchemaXml(dataAssembly.EMModuleDataSet.MainDataSet);
                    detailRecordSetXML = DataSetCollectionSerializer.ToDetailTableXml(dataAssembly.EMModuleDataSet.DetailDataSets);
                }
                else
                {
                    masterRecordSetXML = DataSetCollectionSerializer.ToMainTableXml(dataAssembly.EMModuleDataSet.MainDataSet);
                    detailRecordSetXML = DataSetCollectionSerializer.ToDetailTableXml(dataAssembly.EMModuleDataSet.DetailDataSets);
                }

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                // Returns straight from the catch, so both out XML strings keep their empty
                // initial values.
                return false;
            }

            return result;
        }
        #endregion

        #region DataSet

        /// <summary>
        /// 获得主表输入控件
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <returns>主表输入控件数据</returns>
        private DataSet GetInputUIControls(int eMGnid)
        {
            // Reads every column of FormInputUIControlView for the function; the flag changes
            // CreateFormControls makes stay in the returned DataSet.
            string sql = SqlUtil.GetSelSql("*", "FormInputUIControlView", "EMGNID=@funId");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@funId", eMGnid);
            return this.dataAccessFactory.GetDBDataSet(sql, parameters);
        }

        /// <summary>
        /// 获取明细表控件
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <returns>返回明细表控件数据</returns>
        private DataSet GetFormDetailGridUIControl(int eMGnid)
        {
            // The detail-grid counterpart of GetInputUIControls, with the same per-field columns
            // that the permission rules edit.
            string sql = SqlUtil.GetSelSql("*", "FormDetailGridUIControlView", "EMGNID=@funId");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@funId", eMGnid);
            return this.dataAccessFactory.GetDBDataSet(sql, parameters);
        }

        /// <summary>
        /// 获得显示控件信息
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <returns>显示控件数据</returns>
        private DataSet GetDispUIControls(int eMGnid)
        {
            string sql = SqlUtil.GetSelSql("*", "FormDispUIControl", "EMGNID=@funId");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@funId", eMGnid);
            return this.dataAccessFactory.GetDBDataSet(sql, parameters);
        }

        /// <summary>
        /// 获得TabSheet控件信息
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <returns>TabSheet控件数据</returns>
        private DataSet GetTabSheetUIControls(int eMGnid)
        {
            string sql = SqlUtil.GetSelSql("*", "FormTabSheetUIControl", "EMGNID=@funId", "TabSheetID");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@funId", eMGnid);
            return this.dataAccessFactory.GetDBDataSet(sql, parameters);
        }

        /// <summary>
        /// 获取功能定义登记的主表字段
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <returns>功能定义登记的主表字段Dataset</returns>
        private DataSet GetModuleListDataSet(int eMGnid)
        {
            // Filters on the 功能编号 column rather than EMGNID; CreateFormControls reads only the
            // first row it returns.
            string strSql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@funId", eMGnid);
            return this.dataAccessFactory.GetDBDataSet(strSql, parameters);
        }

        /// <summary>
        /// 控件位置
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <returns>控件位置数据</returns>
        private DataSet GetControlPosition(int eMGnid)
        {
            // Loaded through GetDBDataSetWithSchema with SchemaType.Mapped, like the group-box and
            // combo-item queries, rather than through plain GetDBDataSet.
            string strSql = SqlUtil.GetSelSql("*", "EMDesignControlPos", "EMGNID=@eMGnid");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@EMGNID", eMGnid);
            return this.dataAccessFactory.GetDBDataSetWithSchema(strSql, parameters, SchemaType.Mapped);
        }

        /// <summary>
        /// 获得分组框信息
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <returns>返回分组框信息</returns>
        private DataSet GetControlGroupBox(int eMGnid)
        {
            string strSql = SqlUtil.GetSelSql("*", "EMUIOtherControl", "GNID=@eMGnid");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@EMGNID", eMGnid);
            return this.dataAccessFactory.GetDBDataSetWithSchema(strSql, parameters, SchemaType.Mapped);
        }

        #endregion
        #region ComboBoxData

        /// <summary>
        /// 获得 固定下拉组合框组合框 中英文数据
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <returns>固定下拉组合框组合框 中英文数据数据</returns>
        private Dictionary<string, DataSet> GetFixComboValueLanguageDS(int eMGnid)
        {
            // The dictionary always holds exactly one entry, keyed by the function id as text. For
            // example, function 42 yields key "42" holding all of its EMComboItem rows.
            Dictionary<string, DataSet> fixComboValueLanguageDSList = new Dictionary<string, DataSet>();

            string strSql = SqlUtil.GetSelSql("*", "EMComboItem", "EMGNID=@eMGnid");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@EMGNID", eMGnid);
            DataSet tempCombody2EngValueDS = this.dataAccessFactory.GetDBDataSetWithSchema(strSql, parameters, SchemaType.Mapped);

            fixComboValueLanguageDSList.Add(eMGnid.ToString(), tempCombody2EngValueDS);

            return fixComboValueLanguageDSList;
        }

        /// <summary>
        /// 获得下拉数据
        /// </summary>
        /// <param name="eMGnid">功能编号</param>
        /// <param name="createType">Main;Detail</param>
        /// <returns>下拉组合框的基础数据</returns>
        private Dictionary<string, DataSet> GetBaseDataDS(int eMGnid, string createType)
        {
            // Keys are base-data dictionary ids as text, so controls that share a dictionary share
            // one entry. If two controls both use dictionary 7, its table is queried twice but
            // only the first result is stored under "7".
            Dictionary<string, DataSet> baseDataDSList = new Dictionary<string, DataSet>();

            if (createType == "Main")
            {
                // Only cached input-control rows of this function whose EMImputType equals 11 get
                // base data here; other controls add nothing to the dictionary.
                FormInputUIControl[] inputControls = this.dataCache.EMDataCache.FormInputUIControl.FindAll(new string[] { "EMGNID", "EMImputType" }, new object[] { eMGnid, 11 });
                for (int i = 0; i < inputControls.Length; i++)
                {
                    int emDictId = inputControls[i].EMDictID;

                    SysBaseDataDict emSysBaseDataDict = this.dataCache.EMDataCache.SysBaseDataDict.FindFirst("ID", emDictId);
                    if (emSysBaseDataDict == null)
                    {
                        // A main-form control whose dictionary id is not in the cache stops the
                        // build with an exception naming the control's Chinese value, which
                        // CreateFormControls reports through errMsg.
                        throw new Exception("找不到基础数据字典" + inputControls[i].Chinese);
                    }

                    // The dictionary's KeyFieldName is passed as the column list and
                    // DataDictTableName as the table to read.
                    DataSet tempDataSet = this.GetTableData(emSysBaseDataDict.KeyFieldName, emSysBaseDataDict.DataDictTableName);
                    if (!baseDataDSList.ContainsKey(emDictId.ToString()))
                    {
                        baseDataDSList.Add(emDictId.ToString(), tempDataSet);
                    }
                }
            }
            else
            {
                // Detail grids use the same EMImputType 11 filter on the cached
                // FormDetailGridUIControl rows.
                foreach (FormDetailGridUIControl item in this.dataCache.EMDataCache.FormDetailGridUIControl.FindAll(new string[] { "EMGNID", "EMImputType" }, new object[] { eMGnid, 11 }))
                {
                    int emDictId = item.EMDictID;
                    SysBaseDataDict emSysBaseDataDict = this.dataCache.EMDataCache.SysBaseDataDict.FindFirst("ID", emDictId);
                    DataSet tempDataSet = this.GetTableData(emSysBaseDataDict.KeyFieldName, emSysBaseDataDict.DataDictTableName);
                    if (!baseDataDSList.ContainsKey(emDictId.ToString()))
                    {
                        baseDataDSList.Add(emDictId.ToString(), tempDataSet);
                    }
                }
            }

            return baseDataDSList;
        }

        /// <summary>
        /// 获取下拉组合框数据中英文数据
        /// </summary>
        /// <param name="fieldList">字段列表</param>
        /// <param name="tableName">表格名</param>
        /// <returns>下拉组合框数据中英文数据</returns>
        private DataSet GetTableData(string fieldList, string tableName)
        {
            // Keeps rows whose 废弃标志 is 0 or null and orders them by EMSort ascending. The query
            // has no parameters, so the field list and table name come straight from the
            // dictionary entry.
            string sql = SqlUtil.GetSelSql(fieldList, tableName, "废弃标志=0 or 废弃标志 is null", "EMSort asc");
            DataSet emDataSet = this.dataAccessFactory.GetDBDataSet(sql, null);
            emDataSet.DataSetName = tableName;  // 配置的基础数据和表名可能不一致
            return emDataSet;
        }
        #endregion
    }
}

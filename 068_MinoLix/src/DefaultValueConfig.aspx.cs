/*
 * Builds the page that edits a module's saved default values, for either the main table or the
 * detail rows. Page_Load copies request parameters and session values into hidden fields. On the
 * first load it registers client-side message variables, adds two context menus, sets captions and
 * then builds the tab controls. CreateControl finds the function code, gets a DataSet and hands it
 * to DataVindicatorTab, which returns the tab HTML, the button array and the content list. In edit
 * mode the user's saved defaults are read back as XML, and their first row is copied onto the
 * first row of the form's DataSet wherever a column name matches.
 */
using System;
using System.Data;
using System.Web.UI;
using MinoLix.Javascript;

public partial class ContractSoftWare_DataVindicator_DefaultValueConfig : EMSessionPage
{
    /// <summary>
    /// Filled from EMModuleInfo.FunCode only on the first load, so it stays 0 on a postback.
    /// </summary>
    public int iFunCode = 0; //功能编号
    /// <summary>
    /// Each caption holds its default text and is passed by ref to GetEMLanguageRef in
    /// LoadLanguage.
    /// </summary>
    public string strCloseCaption = "关闭";
    public string strSaveCaption = "保存";
    public string PageTitle = "主表默认值";

    public string DeleteCaption = "删除";
    public string ClearCaption = "全清";
    /// <summary>
    /// Empty unless the page opens in detail mode, where Page_Load sets it to "window_onload()".
    /// </summary>
    public string winLoadEvent = "";


    /// <summary>
    /// A shared instance, so its Initiator is set to the current Response on each request before
    /// any alert is sent.
    /// </summary>
    JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
    /// <summary>
    /// Unusable until Page_Load sets DataCacheContainer to Application, which happens before any
    /// SysModuleList lookup.
    /// </summary>
    EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    EMLanguageManage lang;
    public string defaultValueTitle = "页面默认值配置";
    /// <summary>
    /// Used only by GetDefaultValue to read the saved default XML.
    /// </summary>
    private MinoLix.DefaultValue.EMDefaultValueServer dbser = new MinoLix.DefaultValue.EMDefaultValueServer();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Set before the session is read, so that the alert of a failed read goes to this request's response.
            js.Initiator = Response;
            lang = new EMLanguageManage(Language, UILanguageEntity);
            base.Page_Load(sender, e);
            clientCache.DataCacheContainer = Application;
            js.Initiator = Response;
            // Both values are lowercased, so the later checks against "main", "create" and "edit"
            // compare lowercase text.
            this.OpenType.Value = XmlParam.GetParamValue("OpenType").ToLower();
            this.OpenMode.Value = XmlParam.GetParamValue("OpenMode").ToLower();
            // CreateControl takes off a further 75, so a PageHeight of 600 becomes 575 here and
            // then 500 for the tab controls.
            int iHeight = PageHeight - 25;
            this.txtKeyFieldVal.Value = XmlParam.GetParamValue("keyVal");
            this.txtUserCode.Value = EMSessionBaseInfo.CurrentUserID;//传递在会话中的employeeID
            this.txtGUID.Value = GUID.ToString();
            this.txtKeyFieldName.Value = EMModuleInfo.KeyField;
            // Menus, captions and tab controls are built only on the first request and are not
            // rebuilt on a postback.
            if (!this.Page.IsPostBack)
            {
                LoadRemindInfo();
                iFunCode = EMModuleInfo.FunCode;
                MinoLix.EMData.SysModuleList SysModuleOp;
                // The lookup can return null; the two menu builders accept the result but do not
                // read it.
                SysModuleOp = clientCache.SysModuleList.FindFirst("FunctionID", iFunCode);
                CreateClearData(SysModuleOp);
                CreateRefurbishData(SysModuleOp);
                LoadLanguage(this.OpenMode.Value);
                // This must be set before CreateControl runs, because CreateControl parses
                // FunCode.Value back into a number.
                this.FunCode.Value = iFunCode.ToString();
                this.txtFunCode.Value = iFunCode.ToString();
                // Any OpenType other than "main" builds the detail layout and loads the detail
                // script.
                if (this.OpenType.Value == "main")
                {
                    CreateControl(iHeight, DataVindicatorTab.CreateType.Main);
                    ClientScriptBlockRegister("Info6", "<script type=\"text/javascript\" src=\"../Js/DVindication/DVCommon.js\"></script>");
                }
                else
                {
                    CreateControl(iHeight, DataVindicatorTab.CreateType.Detail);
                    this.winLoadEvent = "window_onload()";
                    ClientScriptBlockRegister("Info9", "<script type=\"text/javascript\" src=\"../Js/DVindication/DetailVindication.js\"></script>");
                }
            }
        }
        catch (Exception Ex)
        {
            js.Alert(Ex.Message);
            this.Logger.Debug(Ex);
        } 
    }

    /// <summary>
    /// 加载语言,加载Update语言
    /// </summary>
    private void LoadLanguage(string OpenMode)
    {
        string strUpdateCaption = "";
        // "create" hides the delete button and every other mode shows it; the two modes also read
        // different language ids for the titles.
        if (OpenMode == "create")
        {
            DeleteDefaultBtn.Visible = false;
            GetEMLanguageRef(103020, ref PageTitle, ref strUpdateCaption);
            GetEMLanguageRef(188, ref defaultValueTitle, ref defaultValueTitle);
        }
        else
        {
            DeleteDefaultBtn.Visible = true;
            GetEMLanguageRef(103021, ref PageTitle, ref strUpdateCaption);
            GetEMLanguageRef(189, ref defaultValueTitle, ref defaultValueTitle);
        }
        // strUpdateCaption only collects the second ref output, and its value is never used.
        GetEMLanguageRef(106, ref DeleteCaption, ref strUpdateCaption);
        GetEMLanguageRef(124, ref strCloseCaption, ref strUpdateCaption);
        GetEMLanguageRef(101, ref strSaveCaption, ref strUpdateCaption);

        GetEMLanguageRef(192, ref ClearCaption, ref strUpdateCaption);
    }

    private void LoadRemindInfo()
    {
        // Each id is paired with its default text; RegisterLanguageVariableOperator turns the
        // pairs into a block of JavaScript variables registered under the key "remindjs".
        MinoLix.Language.LanguageBase localReader = new MinoLix.Language.LanguageBase();

        #region 让其反射
        localReader.Add(984, "操作失败!");
        localReader.Add(983, "操作成功!");
        localReader.Add(215, "系统提示：【$】必须填写！");
        localReader.Add(257, "数量不能为空,请填写!");
        localReader.Add(258, "单价不能为空,请填写!");
        localReader.Add(259, "原价不能为空,请填写!");
        localReader.Add(260, "金额不能为空,请填写!");
        localReader.Add(262, "请选择要删除数据行！");
        localReader.Add(449, "请选择编辑行!");
        localReader.Add(1552, "数据不存在");
        localReader.Add(1085, "是否业务协助完毕！");
        localReader.Add(1555, "当前合同已经完成或已经结清!");
        localReader.Add(1556, "在补充状态下不能导入数据!");
        localReader.Add(1097, "包含特殊字符");
        localReader.Add(929, "关联功能");
        localReader.Add(216, "非法电话!");
        localReader.Add(218, "非法邮件!");
        localReader.Add(1553, "请选择国家!");
        localReader.Add(1554, "清选择省份!");
        localReader.Add(9810028, "不能删除系统管理员!");
        localReader.Add(9810029, "引用数据");
        localReader.Add(9810030, "引用国家省份城市");
        localReader.Add(9810031, "请选择功能编号！");
        localReader.Add(9810032, "不能使用此功能！");
        localReader.Add(9810033, "要浏览的文件为空！");
        localReader.Add(9810034, "要操作的文件为空！");
        localReader.Add(9810035, "您确定要清空吗?");
        localReader.Add(181, "导入合同草案");
        localReader.Add(180, "批量结算安排");
        localReader.Add(2010011, "合同归档");
        localReader.Add(9810037, "导入历史单据");
        localReader.Add(9810038, "上传文件");
        localReader.Add(9810039, "导入基础数据");
        localReader.Add(9810040, "导入常用语");
        localReader.Add(9810041, "业务传阅完毕!");
        localReader.Add(9810042, "不能操作!");
        localReader.Add(188, "创建默认值");
        localReader.Add(189, "修改默认值");
        localReader.Add(135, "配置关联功能");
        localReader.Add(202, "配置网格显示字段");
        localReader.Add(723, "修订日志");
        localReader.Add(722, "历史版本");
        localReader.Add(9810043, "不能提交操作!");
        localReader.Add(9810044, "没有审批记录!");
        localReader.Add(190, "业务移交");
        localReader.Add(9810024, "申请业务反审核");
        localReader.Add(1083, "反审核成功!");
        localReader.Add(1084, "反审核失败!");
        localReader.Add(169, "业务共享");
        localReader.Add(170, "业务反馈");
        localReader.Add(9810023, "审签反馈");
        localReader.Add(172, "业务审核");
        localReader.Add(174, "申请删除异常审批会签");
        localReader.Add(837, "删除异常审批会签");
        localReader.Add(176, "业务传阅");
        localReader.Add(177, "业务协助");
        localReader.Add(178, "业务催办");
        localReader.Add(1194, "创建提醒");
        localReader.Add(9810045, "您不能提交反审核！");
        localReader.Add(650, "共享失败");
        localReader.Add(649, "共享成功");
        localReader.Add(670, "业务移交失败！");
        localReader.Add(9810046, "没有要查看的数据！");
        localReader.Add(9810047, "查看关联字段");
        localReader.Add(535, "报表");
        localReader.Add(9810048, "书签模板");
        localReader.Add(9810049, "驳回业务审核");
        localReader.Add(2010009, "格式化合同模板");
        localReader.Add(863, "提醒发送成功！");
        localReader.Add(9810069, "未填写");
        localReader.Add(9810070, "已填写");
        #endregion

        RegisterLanguageVariableOperator loopsLocalVar = new RegisterLanguageVariableOperator(localReader, UILanguageEntity, Language);

        this.ClientScriptBlockRegister("remindjs", loopsLocalVar.GetJsVarList());
    }

    /// <summary>
    /// 创建控件
    /// </summary>
    /// <param name="height"></param>
    private void CreateControl(int height, DataVindicatorTab.CreateType type)
    {
        string sCtrlDiv = "";
        string sJSArray = ""; //{tabbtn...},{tabbtn...}
        string sContent = "";
        int iFuncode;
        // This throws if FunCode.Value is not numeric, and Page_Load's catch then shows the error
        // as an alert.
        iFuncode = int.Parse(this.FunCode.Value);
        MinoLix.EMData.SysModuleList sysModul = clientCache.SysModuleList.FindFirst("FunctionID", iFuncode);
        // A nonzero InputFunctionID replaces the code. For example, 1001 with InputFunctionID 2005
        // gives 2005; with InputFunctionID 0, or with no module row, it stays 1001.
        int realFunCode = (sysModul == null ? iFuncode : (sysModul.InputFunctionID == 0 ? iFuncode : sysModul.InputFunctionID));
        DataVindicatorTab vindicate = new DataVindicatorTab();
        vindicate.FunCode = realFunCode;

        vindicate.CreatePageControlType = type;
        vindicate.MsIE = Request.Browser;
        vindicate.Language = EMSessionBaseInfo.Language;
        vindicate.OpenType = "DefaultEdit";
        if (this.OpenType.Value == "main")
        {           
            vindicate.DVindicatorDataSet = GetMainDefaultData(realFunCode);
            // When the main data has no rows the method returns early, so the tab HTML and the
            // hidden tab lists keep their markup values.
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(vindicate.DVindicatorDataSet))
            {
                return;
            } 
        }
        else
        {
            // The detail layout reads the txtOpenType field, which is separate from the lowercased
            // OpenType field.
            vindicate.DVindicatorDataSet = GetDataVindicatorXml(realFunCode, this.txtKeyFieldVal.Value, this.txtOpenType.Value, 0, "", EMSessionBaseInfo.CurrentUserID);
        }
        string sTabs = "";
        try
        {
            int iHeight = height - 75;//单据明细控件高度要减去主表的高度部分
            sTabs = vindicate.CreateTabSheetAndControls(iHeight, out sCtrlDiv, out sJSArray, out sContent);
        }
        catch (Exception Ex)
        {
            js.Alert(Ex.Message);
            return;
        }
        tabSingleData.InnerHtml = sTabs;         
        this.txtTabContentList.Value = sContent;
        this.txtTabBtnList.Value = sJSArray;
        div_LeftButton.InnerHtml = sCtrlDiv;
    }  
    /// <summary>
    /// 获取对账表DataSet的Xml数据
    /// </summary>
    /// <param name="funcode">功能编号</param>
    /// <param name="userID">操作员编码</param>
    /// <returns></returns>
    private System.Data.DataSet GetDataVindicatorXml(int funcode, string keyFieldValue, string openType, int relationFunCode, string RelationMode, string userId)
    {
        // Fills in the query settings and lets GetDVDataSet load the data through the shared
        // cache; the error text it returns is discarded.
        DVindicatorDataSet DVindcatorSet = new DVindicatorDataSet();
        DVindcatorSet.FunCode = funcode;
        DVindcatorSet.KeyFieldValue = keyFieldValue;
        DVindcatorSet.OpenType = openType;
        DVindcatorSet.RelationFunCode = relationFunCode;
        DVindcatorSet.RelationMode = RelationMode;
        DVindcatorSet.UserID = userId;

        string strError = "";
        return DVindcatorSet.GetDVDataSet(clientCache, out strError); 
    }
    /// <summary>
    /// 主表默认值新增与编辑共用
    /// </summary>
    /// <returns></returns>
    private System.Data.DataSet GetMainDefaultData(int tempfunId)
    {
        System.Data.DataSet ds = new System.Data.DataSet();
        
        // Edit mode loads the saved defaults and lays them over the form data. Any other mode
        // fetches the form data directly using the "Edit" open type and the key value from the
        // request.
        if (this.OpenMode.Value == "edit")
        {
            System.Data.DataSet de = defaultDataSet(tempfunId);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(de))
            {
                // The form data is looked up by the key-field value found in the saved defaults'
                // first row, not by the request's key value.
                ds = GetDataVindicatorXml(tempfunId, de.Tables[0].Rows[0][EMModuleInfo.KeyField].ToString(), this.txtOpenType.Value, 0, "", EMSessionBaseInfo.CurrentUserID);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // A blank row is added so that Rows[0] exists for the copy below.
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
                        }
                        foreach (DataColumn dc in de.Tables[0].Columns)
                        {
                            // Saved columns that have no match in the form table are skipped.
                            if (ds.Tables[0].Columns.Contains(dc.ColumnName))
                            {
                                ds.Tables[0].Rows[0][dc.ColumnName] = de.Tables[0].Rows[0][dc.ColumnName];
                            }
                        }
                    }
                    else
                    {
                        // If the fetched DataSet has no tables, the saved defaults are returned
                        // just as they were read.
                        ds = de;
                    }
                }
            }
            else
            {
                // With nothing saved, the user is alerted, CloseWin() is queued as a startup
                // script, and the new DataSet created at the start is returned.
                js.Alert("没有保存默认值，不能编辑！");
                System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(string), "winClose", "CloseWin();", true);
            }           
        }
        else
        {
            ds = GetDataVindicatorXml(tempfunId, this.txtKeyFieldVal.Value, "Edit", 0, "", EMSessionBaseInfo.CurrentUserID);
        } 
        return ds;
    }
    /// <summary>
    /// 取主表默认值
    /// </summary>
    /// <param name="funcode"></param>
    /// <param name="userID"></param>
    /// <param name="strDataXml"></param>
    /// <param name="strErrMsg"></param>
    /// <returns></returns>
    public bool GetDefaultValue(int funcode, string userID, out string strDataXml, out string strErrMsg)
    {
        // Hands the call straight to the default-value server and passes back its success flag and
        // both outputs.
        return dbser.GetDefaultValue(funcode, userID, out strDataXml, out strErrMsg);
    }

    private DataSet defaultDataSet(int tempfunId)
    {
        // Returns an empty DataSet when the read fails or gives empty XML, so callers check it
        // with IsEmptyRows rather than for null.
        DataSet ds = new DataSet();
        string strXml;
        string strError;
        bool bl = GetDefaultValue(tempfunId, EMSessionBaseInfo.CurrentUserID, out strXml, out strError);
        if (bl && !string.IsNullOrEmpty(strXml))
        {
            DataSet da = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml);
            ds = da;
        }
        return ds;
    }

    /// <summary>
    /// 配置清空
    /// </summary>
    /// <param name="SysModuleOp"></param>
    private void CreateClearData(MinoLix.EMData.SysModuleList SysModuleOp)
    {
        // The caption starts as the default text and is passed to language id 144; the menu has a
        // single item that runs cmd_ThisClearVal() on click.
        string sItemCaption = "清空";
        lang.getLanguageref(144, ref sItemCaption, ref sItemCaption);
        EmContextMenu contextMenu1 = new EmContextMenu("MenuClear");
        contextMenu1.addSubMenu("清空", sItemCaption, "onclick", "cmd_ThisClearVal()", false);
        ConMenuDiv.Controls.Add(contextMenu1.creatMenu());

    }

    /// <summary>
    /// 配置刷新
    /// </summary>
    /// <param name="SysModuleOp"></param>
    private void CreateRefurbishData(MinoLix.EMData.SysModuleList SysModuleOp)
    {
        // Builds the "Menu_Sel" menu, whose two items both call select_MenuClick and pass their
        // own item key as the argument.
        string sItemCaption = "刷新";
        lang.getLanguageref(109, ref sItemCaption, ref sItemCaption);
        string sItemCaption2 = "清空";
        lang.getLanguageref(144, ref sItemCaption2, ref sItemCaption2);
        EmContextMenu contextMenu1 = new EmContextMenu("Menu_Sel");
        contextMenu1.addSubMenu("刷新", sItemCaption, "onclick", "select_MenuClick('刷新')", false);
        contextMenu1.addSubMenu("清空", sItemCaption2, "onclick", "select_MenuClick('清空')", false);
        ConMenuDiv.Controls.Add(contextMenu1.creatMenu());
    }
}

/*
 * Builds the radio-button HTML for an upload frame: a plain upload, a Word template import and a
 * bookmark template, each shown only when configuration and workflow state allow it. Page_Load
 * reads GUID from the query string and the other settings through XmlParam, then looks up the
 * function's module configuration in the application cache. It then runs the template and bookmark
 * initializers, which set IsShowTem and IsShowBookTem together with the matching config rows and
 * button names. CreateRadioItemHtml must run after both initializers, because it reads those flags
 * and rows; it also queries the workflow state and the checked bookmark templates for FieldVal.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.HtmlControls;

public partial class WebPage_UpLoadFile_UpLoadFileFrame : EMSessionPage
{
    protected HtmlForm form1;

    #region 变量声明
    public string OpenType = string.Empty;
    public string strGUID = string.Empty;
    public string formGUID = string.Empty;
    public string GNID = string.Empty;
    public string FieldName = string.Empty;
    public string FieldVal = string.Empty;
    public string RadioBtnHtml;           // 单选按钮Html字符串
    public bool IsShowTem = false;        // 是否显示按钮
    public bool IsShowBookTem = false;    // 是否显示按钮
    public string AppIDStr;
    public string ImgFieldName = string.Empty;
    /// <summary>
    /// A config row is stored only when it matches ImgFieldName, and CreateRadioItemHtml reads it
    /// only when the matching flag is true.
    /// </summary>
    private DataSet templateDSConfig = new DataSet();   // 范本配置
    public DataSet bookMarkDSConfig = new DataSet();    // 书签配置
    private DataRow templateRow;    // 本字段的范本配置行
    private DataRow bookMarkRow;    // 本字段的书签配置行

    private EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    private MinoLix.EMData.PopedomOperate PopeDomOp;
    private MinoLix.EMData.SysModuleList SysModuleOp;
    private MinoLix.Javascript.JavaScriptAdapter js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
    private Mirono.DEO.Typed.EntitySet<MinoLix.EMData.PopedomOperate> EntitySetPopedomOperate;

    private MinoLix.EMData.EMModuleDVConfigManageCenter moduleDvConfigManage;

    /// <summary>
    /// Defaults used when no config row matches; a match replaces them with its ButtonName.
    /// </summary>
    private string templateBtnName = "应用范本"; // 下载范本按钮名称
    private string bookMarkBtnName = "套用范本";// 套用书签名称
    #endregion

    #region 事件及衍伸方法

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        js.Initiator = Response;
        clientCache.DataCacheContainer = Application;
        // The GUID query value must be present, since ToString is called on it directly.
        strGUID = Request.QueryString["GUID"].ToString();
        formGUID = XmlParam.GetParamValue("FormGUID");
        OpenType = XmlParam.GetParamValue("OpenType");
        GNID = XmlParam.GetParamValue("FunCode");
        FieldName = XmlParam.GetParamValue("FieldName");
        FieldVal = XmlParam.GetParamValue("FieldVal");
        ImgFieldName = Server.UrlDecode(XmlParam.GetParamValue("ImgFieldName"));
        AppIDStr = EMSessionBaseInfo.AppID;
        // GNID must parse as an integer. The module config may be null, and both initializers
        // check for that.
        moduleDvConfigManage = clientCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", int.Parse(GNID));
        SysModuleOp = clientCache.SysModuleList.FindFirst("FunctionID", int.Parse(GNID));

        // Both initializers must run before CreateRadioItemHtml, which reads the flags, rows and
        // button names they set.
        InitImportWordTemplateParams();
        InitImportWordBookMarkTemplateParams();
        RadioBtnHtml = CreateRadioItemHtml("普通上传", templateBtnName, bookMarkBtnName);

    }

    /// <summary>
    /// 初始化书签范本
    /// </summary>
    private void InitImportWordBookMarkTemplateParams()
    {
        // Config is fetched only when the module allows it; otherwise bookMarkDSConfig keeps the
        // empty DataSet from its initializer.
        if (moduleDvConfigManage != null && moduleDvConfigManage.AllowCreatorWordBookMarkTemplateBtn)
        {
            bookMarkDSConfig = GetBookMarkTemConfig(Convert.ToInt32(GNID));
        }

        if (bookMarkDSConfig != null && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(bookMarkDSConfig))
        {
            // Only rows whose FieldName equals ImgFieldName count; the first match supplies the
            // row and the button name.
            DataRow[] rows = bookMarkDSConfig.Tables[0].Select("FieldName='" + ImgFieldName + "'");
            if (rows.Length > 0)
            {
                IsShowBookTem = true;
                bookMarkRow = rows[0];
                bookMarkBtnName = bookMarkRow["ButtonName"].ToString();
            }
        }
    }
    /// <summary>
    /// 初始化范本
    /// </summary>
    private void InitImportWordTemplateParams()
    {
        if (moduleDvConfigManage != null && moduleDvConfigManage.AllowCreatorImportWordTemplateBtn)
        {
            templateDSConfig = GetImportConfig(Convert.ToInt32(GNID));
        }
        if (templateDSConfig != null && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(templateDSConfig))
        {
            // Matching here is on DestField rather than FieldName.
            DataRow[] rows = templateDSConfig.Tables[0].Select("DestField='" + ImgFieldName + "'");
            if (rows.Length > 0)
            {
                IsShowTem = true;
                templateRow = rows[0];
                templateBtnName = templateRow["ButtonName"].ToString();
            }
        }
    }

    /// <summary>
    /// 查询范本定制配置
    /// </summary>
    /// <param name="funCode"></param>
    public DataSet GetImportConfig(int funCode)
    {
        MinoLix.ZenroRelBargain.ZenroRelBargainServer draftBargainSer = new MinoLix.ZenroRelBargain.ZenroRelBargainServer();
        string stempletConfig;
        string sImportTemConfig;
        Your.Namespaces.Goes.Here.IImportTemplateService service = draftBargainSer.ImportTemplateService();
        // Only the first out string is converted to a DataSet; the second is not used.
        service.GetImportConfigByFunID(funCode, out stempletConfig,out sImportTemConfig);
        return MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(stempletConfig);
    }
    /// <summary>
    /// 查询书签范本定制
    /// </summary>
    /// <param name="funcode"></param>
    public DataSet GetBookMarkTemConfig(int funcode)
    {
        DataSet ds = new DataSet();
        // Per-session permission data is looked up under "Popedom" plus the session id; if none is
        // loaded, an empty DataSet is returned without calling the service.
        clientCache.LoadPersonalData<MinoLix.EMData.PopedomOperate>("Popedom" + EMSessionBaseInfo.SessionID, out EntitySetPopedomOperate);
        if (EntitySetPopedomOperate != null && EntitySetPopedomOperate.Items.Count>0)
        {
            MinoLix.DataVindicationServer.EMDataVindicatorSer dataVindicationSer = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
            string configResult ;
            string errorMsg;
            dataVindicationSer.GetEMModuleWordTemplateConfigData(funcode, out configResult, out errorMsg);
            // A null or empty config result also leaves the empty DataSet.
            if (!string.IsNullOrEmpty(configResult))
            {
               ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(configResult);
            }
        }
        return ds;    
    }
    /// <summary>
    /// 创建单选按钮 返回html选项字符串
    /// </summary>
    /// <param name="commonBtnName">普通上传按钮名称</param>
    /// <param name="templateBtnName">下载种类范本按钮名称</param>
    /// <param name="bookMarkBtnName">套用书签范本按钮名称</param>
    /// <returns></returns>
    public string CreateRadioItemHtml(string commonBtnName, string templateBtnName, string bookMarkBtnName)
    {
        StringBuilder builder = new StringBuilder();
        // Only the exact text "true" lets the choices show for a workflow record that has a
        // checked bookmark template.
        string ConfigValue = System.Configuration.ConfigurationManager.AppSettings["ISCheckBookMarkTemplateInSPHQ"];
        bool ischecked = CheckedWorkTemplate(Convert.ToInt32(GNID), FieldVal);

        // Because && binds tighter than ||, the test reduces to: not in workflow, or no checked
        // template, or ConfigValue is "true". E.g. a record in workflow with a checked template
        // and a setting of "false" hides the plain upload radio. Each JudgeInWorkFlow call creates
        // a new WFStateBLL and queries again.
        if (!JudgeInWorkFlow(FieldVal) || (JudgeInWorkFlow(FieldVal) && !ischecked || (ConfigValue=="true" && JudgeInWorkFlow(FieldVal) && ischecked!=false)))
        {
            builder.Append("<input  type=\"radio\" id=\"commonUpLoad\" class=\"WordBtn\" name=\"radio\"/>" + commonBtnName);
        }
        if (IsShowTem)
        {//如果已经流程化了 普通上传套转范本不显示   
            // The same visibility test as for the plain upload, applied on top of IsShowTem.
            if (!JudgeInWorkFlow(FieldVal) || (JudgeInWorkFlow(FieldVal) && !ischecked || (ConfigValue == "true" && JudgeInWorkFlow(FieldVal) && ischecked != false)))
            {   
                    // The radio carries the config row's DestField and SourceFunID as attributes
                    // for the client.
                    builder.Append("<input type=\"radio\" id=\"template\" DestField=" + templateRow["DestField"].ToString() + " SourceFunID=" + templateRow["SourceFunID"].ToString() + " class=\"WordBtn\" name=\"radio\" />" + templateBtnName);                    
            }           

        }
        if (IsShowBookTem)
        {
            // The bookmark radio depends only on IsShowBookTem, not on workflow state.
            builder.Append("<input type=\"radio\" id=\"BookMarkTemplate\" FieldName=" + bookMarkRow["FieldName"].ToString() + " class=\"WordBtn\" name=\"radio\"/>" + bookMarkBtnName);
        }
        return builder.ToString();
    }
    /// <summary>
    /// 判断是否在工作流中
    /// </summary>
    /// <param name="sourceID"></param>
    /// <returns></returns>
    public bool JudgeInWorkFlow(string sourceID)
    {
        bool isTrue = false;       
        WFStateBLL bought = new WFStateBLL();
        // A null or empty id returns false without a query; otherwise any positive count means the
        // record is in a workflow.
        if (!string.IsNullOrEmpty(sourceID))
        {
            if (bought.JudgeInWorkFlow(sourceID) > 0)
            {
                isTrue = true;
            }
        }
        return isTrue;
    }
   /// <summary>
    /// 判断用户是否选择了书签范本
    /// </summary>
    /// <param name="funId"></param>
    /// <param name="KeyValue"></param>
    /// <returns></returns>
    public bool CheckedWorkTemplate(int funId, string KeyValue)
    {
        bool isTre = false;
        MinoLix.ClientCheckData.ClientCheckDataBLL clientCheckBought = new MinoLix.ClientCheckData.ClientCheckDataBLL();
        // True when GetWordBookTemplate returns any rows for the function and key.
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(clientCheckBought.GetWordBookTemplate(funId, KeyValue)))
        {
            isTre = true;
        }
        return isTre;
    }
    #endregion
}

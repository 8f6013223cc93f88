/*
 * Shows the assistance records for one source record. On every request it reads sourceID from the
 * XML parameters and fills hidden fields with the company code, GUID, source ID, current user and
 * the record's 责任人 value, so page script can read them. On the first load only, it builds the
 * button bar through EMAssistanceServer, adds the assistance grid and its scripts, and replaces
 * default captions and reminder texts with the session language's versions. hidZRR is filled only
 * when GetDataXml succeeds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MinoLix.WorkFlow;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DevExpress.Web;
using MinoLix.CommonService;
using MinoLix.Util.Xml;
using EMAutoCodeFactory;
using MinoLix.ZalvoTra;
using MinoLix.Language;
using MinoLix.Assistance;
using MinoLix.Javascript;
public partial class AlviNo_OtherModule_BussinessCooperateion_Assistance_DisplayRecord : EMSessionPage
{
    /// <summary>
    /// Default captions in the page's source language. Translate overwrites assistanceCaption and
    /// title, and LoadRemindInfo overwrites strAddass, strEditAssis and their title fields; the
    /// other captions are not changed by the code shown.
    /// </summary>
    public string sourceID;
    public string funcode;
    public string hasPeopdom;
    public bool currentIsZZR = false;
    public string assistanceCaption = "业务协助";
    public string title;
    public string strAddass = "新增业务协助";
    public string strAddassTitle;
    public string strEditAssis = "修改业务协助权限";
    public string strEditAssisTitle;
    public string assistanceTitle;
    public string advancedCaption = "高级";
    public string advanceTitle;
    public string addCaption = "增加";
    public string addTitle;
    public string deleteCaption = "删除";
    public string deleteTitle;
    public string closeCaption = "关闭";
    public string closeTitle;
    private string dataXml;
    private string errMsg;
    private JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
    /// <summary>
    /// Used only in Page_Load to fetch the record's data XML by function code and source ID.
    /// </summary>
    private CalnoTro emcs = new CalnoTro();
    /// <summary>
    /// 页面默认属性
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    /// <summary>
    /// ApplicationInstance属性
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        hidUserCompanyCode.Value = EMCommonConst.UserCompanyCode;
        sourceID = XmlParam.GetParamValue("sourceID");
        funcode = EMModuleInfo.FunCode.ToString();
        hidGUID.Value = GUID;
        hidSourceID.Value = sourceID;
        hidcurrentuser.Value = EMSessionBaseInfo.CurrentUserID;
        // This also runs on postbacks, so hidZRR is refreshed on each request. Only the first row
        // of the first table is read, so a successful call must return at least one row.
        if (emcs.GetDataXml(Convert.ToInt32(funcode), sourceID, out dataXml, out errMsg))
        {
            DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
            hidZRR.Value = ds.Tables[0].Rows[0]["责任人"].ToString();

        }
        if (!IsPostBack)
        {
            
            
                // Buttons are built from the same sourceID and GUID that were just written to the
                // hidden fields, so the two stay consistent.
                EMAssistanceServer server = new EMAssistanceServer();
                divButton.InnerHtml = server.GenerateButton(sourceID, GUID);
                FunctionEMGrid(GUID, sourceID);
            string language = EMSessionBaseInfo.Language;
            txtLanguage.Value = language;
            Translate(language);
            LoadRemindInfo();
        }
    }
    /// <summary>
    /// Builds the grid for this GUID and source, hands it the page's ClientScript, registers its
    /// scroll and grid scripts, and then adds its container div under div_FatherControl.
    /// </summary>
    private void FunctionEMGrid(string GUID, string sourceID)
    {
        MinoLix.Assistance.Assistance _as = new MinoLix.Assistance.Assistance(GUID, sourceID, EMSessionBaseInfo.Language);
        MilaVan.EMGrid ge = _as.GetContractEMGrid(544, 322);
        ge.ClientScript = this.ClientScript;
        ge.RegScrollJs();
        // A fresh Guid is used as the key, so this block never collides with another block
        // registered under typeof(String).
        this.ClientScript.RegisterClientScriptBlock(typeof(String), Guid.NewGuid().ToString(), ge.GetEMGridJs(), true);
        div_FatherControl.Controls.Add(ge.FatherDiv);
    }
    public void Translate(string language)
    {
        // One lookup fills both the caption and the title.
        GetEMLanguageRef((int)EMTransferPageControlls.AssistanceControls.assistance, ref assistanceCaption, ref title);
    }
    private void LoadRemindInfo()
    {
        EMLanguageRemindInfo remind = new EMLanguageRemindInfo();
        string isdelete = "您确定删除该记录吗?";
        string isUp = "不能删除已协助的历史记录";
        string isDuty = "你不是责任人不能进行此操作";
        // The same variable is passed for both refs, so only one string is kept for each message.
        GetEMLanguageRef((int)EMTransferPageControlls.AssistanceControls.isdelete, ref isdelete, ref isdelete);
        GetEMLanguageRef((int)EMTransferPageControlls.AssistanceControls.isAssUp, ref isUp, ref isUp);
        GetEMLanguageRef((int)EMTransferPageControlls.AssistanceControls.isDuty, ref isDuty, ref isDuty);
        GetEMLanguageRef((int)EMTransferPageControlls.AssistanceControls.strAddass, ref strAddass, ref strAddassTitle);
        GetEMLanguageRef((int)EMTransferPageControlls.AssistanceControls.strEditAssis, ref strEditAssis, ref strEditAssisTitle);
        // Three messages go to the client keyed by their control ids, then are emitted as one
        // script block under the key "remind_Info".
        remind.Add((int)EMTransferPageControlls.AssistanceControls.isAssUp, isUp);
        remind.Add((int)EMTransferPageControlls.AssistanceControls.isdelete, isdelete);
        remind.Add((int)EMTransferPageControlls.AssistanceControls.isDuty, isDuty);
        ClientScriptBlockRegister("remind_Info", remind.JsRemindInfo());
    }
}

/*
 * Shows the review history of one source record in a read-only grid, with action buttons above it.
 * Page_Load reads sourceID from the request parameters, sizes the grid from the page dimensions,
 * and copies the session GUID and sourceID into hidden fields on every request. Only on the first
 * request does it render the button HTML, translate the caption, register the client reminder
 * texts and fill the grid. BindGridData fetches the history XML, converts and translates it into a
 * DataSet, and FunctionEMGrid builds the grid from it through GetContractEMGrid. Width and Height
 * must be set before BindGridData, because GetContractEMGrid reads them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Language;
using MinoLix.Javascript;
using MinoLix.Auditing;
using MinoLix.LoginLogic;
using MinoLix.Util;
using MilaVan;
using System.IO;
using System.Data.SqlClient;
using MinoLix.Util.Xml;


public partial class EMSoft_OtherModule_BussinessCooperation_OtherCooperation_Check_DisplayRecord : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{

    private EMAuditing Auditing;
    public string sourceID;
    public string ExecMode;
    public bool currentIsZZR;
    public string commomTitle;
    public string buttonHtmlStr;

    public int Width = 0;
    public int Height = 0;
    public string checkRecordCaption;


    public EMSoft_OtherModule_BussinessCooperation_OtherCooperation_Check_DisplayRecord()
    {
        Auditing = new EMAuditing();
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        sourceID = this.XmlParam.GetParamValue("sourceID");
        // Grid size comes from the page size: with PageWidth 1000 and PageHeight 700, the grid is
        // 992 wide and its content area is 600 high.
        this.Width = PageWidth - 8;
        this.Height = PageHeight - 100;
        // The hidden fields are refilled on postbacks too, unlike the button bar and grid, which
        // are built only on the first request.
        hidGUID.Value = GUID;
        hidSourceID.Value = sourceID;
        if (!IsPostBack)
        {
            string language = EMSessionBaseInfo.Language;
            EMAuditingServer server = new EMAuditingServer();
            buttonHtmlStr = server.SetButton(sourceID, GUID);
            divButton.InnerHtml = buttonHtmlStr;
            string temp = string.Empty;
            GetEMLanguageRef(172, ref checkRecordCaption, ref temp);
            this.LoadRemindInfo();
            this.BindGridData(sourceID);
        }
    }


    private void LoadRemindInfo()
    {
        EMLanguageRemindInfo info = new EMLanguageRemindInfo();
        string remindInfo1 = "您确定删除该记录吗?";
        string remindInfo2 = "不允许删除审核记录";
        string remindInfo3 = "操作失败";
        // The same variable goes in both ref slots, so its Chinese default is passed in, and
        // whatever the lookup writes back is registered under the same numeric key.
        GetEMLanguageRef(600, ref remindInfo1, ref remindInfo1);
        GetEMLanguageRef(1029, ref remindInfo2, ref remindInfo2);
        GetEMLanguageRef(984, ref remindInfo3, ref remindInfo3);
        info.Add(600, remindInfo1);
        info.Add(1029, remindInfo2);
        info.Add(984, remindInfo3);
        this.ClientScriptBlockRegister("remind_Info", info.JsRemindInfo());
    }


    private void FunctionEMGrid(DataSet ds)
    {

        EMGrid funGrid = GetContractEMGrid(ds, "编号", "fun");
        funGrid.ClientScript = this.ClientScript;
        funGrid.RegScrollJs();

        // A fresh GUID as the key keeps this block from colliding with any other registration,
        // since ClientScriptManager skips a second block with the same type and key.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), funGrid.GetEMGridJs(), true);
        this.div_function_.Controls.Add(funGrid.FatherDiv);
    }


    public EMGrid GetContractEMGrid(DataSet ds, string kryID, string id)
    {
        #region ***setup emGrid***

        EMGrid funGrid = new EMGrid();
        funGrid.ID = id;
        funGrid.SourceData = ds;
        funGrid.Width = Width;
        // The 编号 column is hidden, but callers also pass it as kryID, so it still serves as the
        // grid's key field.
        funGrid.ControlHeadStyleSet["编号"].Visible = false;
        funGrid.ContentHeight = Height;
        funGrid.IsEditGrid = false;
        funGrid.ClientInstanceName = id;
        funGrid.KeyFieldName = kryID;
        funGrid.Create();
        return funGrid;
        #endregion



    }


    private void BindGridData(string sourceID)
    {
        EMAuditing auditing = new EMAuditing();
        try
        {

            string xml = auditing.ObtainCooperationHistory(sourceID, GUID);
            DataSet ds = new DataSet();
            ds = DSXmlConvertor.GetDSFromXml(xml);
            TranslateDataSet transDS = new TranslateDataSet(ds, this.EMModuleInfo.FunCode, this.Language, this.Application);
            FunctionEMGrid(transDS.TranslateBaseView());

        }
        catch (System.Exception ex)
        {
            // Any failure in fetching, converting or translating the history is shown as a browser
            // alert of the exception message, and no grid is added.
            JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
            js.Initiator = this.Response;
            js.Alert(ex.Message);
        }
    }
}

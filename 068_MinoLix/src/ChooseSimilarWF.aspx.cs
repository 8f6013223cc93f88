/*
 * Shows the workflows that match the current request and the steps of the first one. Page_Load
 * reads gnID, sourceID, fixedWFID, userID and principalID through XmlParam, copies them into
 * hidden fields and loads the translated labels. It then asks WorkFlowClientAdapter.GetSimilarWF
 * for the matching workflows. On success the returned XML becomes the ds field and is drawn as the
 * list grid, and the steps of the first listed workflow are drawn as a second grid. On failure the
 * adapter's condition text goes to ContidionSoaWorkFlow instead. ds must be filled before
 * InitWorkFlowList runs, because that method reads it directly.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MilaVan;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.Language;

public partial class WorkFlow_WorkFlow_ChooseSimilarWF : EMSOABasePage
{
    /// <summary>
    /// Starts as an empty DataSet, so an empty XML reply still leaves a non-null object for the
    /// list grid and the empty-rows check.
    /// </summary>
    private DataSet ds = new DataSet();
    /// <summary>
    /// These four public strings are rendered by the markup and filled by InitTranslate.
    /// </summary>
    public string ChooseWF;
    public string ShowWFImage;
    public string WFDetail;
    public string CanChangeWF;
    private WorkFlowClientAdapter WFAdapter=new WorkFlowClientAdapter();
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Convert.ToInt32 returns 0 for a null string and throws FormatException for non-numeric
        // text.
        int gnId = Convert.ToInt32(XmlParam.GetParamValue("gnID"));
        this.HidGnid.Value = gnId.ToString();
        string sourceID = XmlParam.GetParamValue("sourceID");
        this.HidSourceID.Value = sourceID;
        string fixedWfId = XmlParam.GetParamValue("fixedWFID");
        this.HidOldWFID.Value = fixedWfId;
        string userID = XmlParam.GetParamValue("userID");
        this.HidUserID.Value = userID;
        string principalID = XmlParam.GetParamValue("principalID");
        this.HidPrincipalID.Value = principalID;
        // This runs before any grid is built, so the language entity for userID is in place before
        // labels are read.
        InitTranslate(userID);
        string WFXml=string.Empty;
        string ContidionText=string.Empty;
        // A true result means WFXml holds the list. A false result means ContidionText holds the
        // message passed to the condition handler.
        if (this.WFAdapter.GetSimilarWF(gnId, sourceID, userID, principalID, fixedWfId, out WFXml, out ContidionText))
        {
            // When the XML is empty, ds stays the empty DataSet from the field initializer.
            if(!string.IsNullOrEmpty(WFXml))
            {
            ds = DSXmlConvertor.GetDSFromXml(WFXml);
            }
            InitWorkFlowList();
            // With no rows, the detail grid is asked for the empty id "". InitGvWfDetail then
            // draws nothing if the adapter returns no tables.
            string firstTaskID = "";
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                // The first row is chosen by default. Its 流程编号 column is the same key column that
                // InitWorkFlowList sets as KeyFieldName.
                firstTaskID = ds.Tables[0].Rows[0]["流程编号"].ToString();
            }
            this.InitGvWfDetail(firstTaskID);
        }
        else
        {
            GetContidionPageUrl(this.Context, ContidionText);
        }
    }
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        // A new handler is created on each call, and the alert text is passed straight through
        // together with the current context.
        ContidionSoaWorkFlow contidionControl = new ContidionSoaWorkFlow();
        contidionControl.ExectueContidionSOA(context, alertMsg);
    }
    #region InitPage

    /// <summary>
    ///查询实现生成表格接口
    /// </summary>
    /// <returns></returns>
    private void InitWorkFlowList()
    {
        EMGrid GridView1 = new EMGrid();
        GridView1.ClientScript = ClientScript;
        GridView1.ID = "WFListGrid";
        GridView1.SourceData = ds;
        GridView1.Width = 593;
        GridView1.ContentHeight = 150;
        GridView1.IsEditGrid = false;

        ControlStyle Style1 = new ControlStyle();
        Style1.Width = 150;

        GridView1.ZebraCrossing = true;

        GridView1.AddControlStyleSet("流程名称", Style1);
        ControlStyle Style2 = new ControlStyle();
        Style2.Width = 300;
        GridView1.AddControlStyleSet("详细说明", Style2);
        GridView1.ControlHeadStyleSet["功能编号"].CellAlign = "center";
        // Hidden header columns stay in the data. This is why 流程编号 can be the key field while it
        // is not displayed.
        GridView1.ControlHeadStyleSet["复杂约束内容"].Visible = false;
        GridView1.ControlHeadStyleSet["流程编号"].Visible = false;
        GridView1.ControlHeadStyleSet["工作流类型"].Visible = false;
        GridView1.ClientInstanceName = "WFListGrid";
        GridView1.KeyFieldName = "流程编号";
        // The Guid key makes each registration unique, so the grid script is always added and
        // never replaced by another block.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), GridView1.GetEMGridJs(), true);
        GridView1.Create();
        GridView1.RegScrollJs();
        divList.Controls.Add(GridView1.FatherDiv);
    }

    private void InitGvWfDetail(string wfId)
    {
        //业务接口从数据库中查询
        string errMsg = string.Empty;
        // If the adapter call fails, dataSet keeps zero tables and the method returns below
        // without adding a grid. errMsg is not used.
        DataSet dataSet = new DataSet();
        string detailXml = string.Empty;
        if (this.WFAdapter.GetFlowStepByTemplate(wfId, out detailXml, out errMsg))
        {
            dataSet = DSXmlConvertor.GetDSFromXml(detailXml);
        }
        if (dataSet.Tables.Count == 0)
        {
            return;
        }
        // Only the column heading changes to "序号". The column must exist, or indexing it throws.
        dataSet.Tables[0].Columns["流程步骤编号"].Caption = "序号";
        EMGrid GridView1 = new EMGrid();
        GridView1.ClientInstanceName = "WFDetailListGrid";
        GridView1.ClientScript = ClientScript;
        GridView1.ID = "WFDetailListGrid";
        GridView1.SourceData = dataSet;
        GridView1.Width = 593;
        GridView1.ContentHeight = 180;
        GridView1.IsEditGrid = false;
        GridView1.ZebraCrossing = true;
        SetColumnsStyle(GridView1, "流程步骤编号", 40, "center");
        SetColumnsStyle(GridView1, "审批方式", 70, "center");

        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), GridView1.GetEMGridJs(), true);
        GridView1.Create();
        GridView1.RegScrollJs();
        divDetail.Controls.Add(GridView1.FatherDiv);
    }

    /// <summary>
    /// Adds a width style for the column, then sets the header alignment only when a non-empty
    /// alignment is given.
    /// </summary>
    private void SetColumnsStyle(EMGrid eGrid, string colname, int colwidth, string colvalign)
    {
        ControlStyle ControlStyle1 = new ControlStyle();
        ControlStyle1.Width = colwidth;
        eGrid.AddControlStyleSet(colname, ControlStyle1);
        if (!string.IsNullOrEmpty(colvalign))
        {
            eGrid.ControlHeadStyleSet[colname].CellAlign = colvalign;
        }
    }
    private void InitTranslate(string userID)
    {
        // The language entity is stored in AppDomain data under the user id. It must be set before
        // the GetEMLanguageRef calls that follow.
        base.UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);
        this.GetEMLanguageRef(10, ref ChooseWF, ref ChooseWF);
        this.GetEMLanguageRef(11, ref ShowWFImage, ref ShowWFImage);
        this.GetEMLanguageRef(12, ref WFDetail, ref WFDetail);
        this.GetEMLanguageRef(59, ref CanChangeWF, ref CanChangeWF);
        string alertMessage = "";
        GetEMLanguageRef(60, ref alertMessage, ref alertMessage);
        string infoMessage = "";
        GetEMLanguageRef(61, ref infoMessage, ref infoMessage);
        string confirmMessage = "";
        GetEMLanguageRef(62, ref confirmMessage, ref confirmMessage);
        string okMessage = "";
        GetEMLanguageRef(16, ref okMessage, ref okMessage);
        // The four messages are keyed by their language numbers and registered as one client
        // script block named "remind_Info1".
        EMLanguageRemindInfo lanInfo = new EMLanguageRemindInfo();
        lanInfo.Add(60, alertMessage);
        lanInfo.Add(61, infoMessage);
        lanInfo.Add(62, confirmMessage);
        lanInfo.Add(16, okMessage);
        this.ClientScriptBlockRegister("remind_Info1", lanInfo.JsRemindInfo());
    }
    #endregion
}

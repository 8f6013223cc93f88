/*
 * Shows the approval history of one workflow record in a read-only grid. InitPage resolves the
 * function number and record key, then asks the workflow adapter for the history through a
 * RemWorkFlowSign. If no error message comes back it builds the grid from the returned XML;
 * otherwise it passes the message to ContidionSoaWorkFlow. Exceptions are only logged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Security;
using MinoLix.Rem.WorkFlow;
using MilaVan;
using MinoLix.Language;


public partial class WorkFlowHistory : EMSOABasePage
{
    /// <summary>
    /// The adapter call in InitPage fills this and BindData parses it, so BindData runs only when
    /// that call returns no error.
    /// </summary>
    private string outStr = "";
    private string ErrMsg = "";
    private int GNID;
    private string SourceID;
    private RemWorkFlowSign remWorkFlowSign = new RemWorkFlowSign();

    protected HtmlHead Head1;
    protected HtmlInputHidden GNIDHid;
    protected HtmlInputHidden SourceIDHid;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            InitPage();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    private void InitPage()
    {
        // GNID and SourceID come from Context.Items on the first request and are restored from the
        // hidden fields on postback.
        if (!IsPostBack)
        {
            // Convert.ToInt32 turns a missing GNID into 0, but a missing PKInfo makes ToString
            // throw, which Page_Load only logs.
            GNID = Convert.ToInt32(Context.Items["GNID"]);
            SourceID = Context.Items["PKInfo"].ToString();
            GNIDHid.Value = GNID.ToString();
            SourceIDHid.Value = SourceID;
        }
        else
        {
            // Convert.ToInt32 throws a FormatException when the hidden value is empty.
            GNID = Convert.ToInt32(GNIDHid.Value);
            SourceID = SourceIDHid.Value;
        }
        // The record key and function number together identify the record whose history the
        // adapter returns into outStr.
        remWorkFlowSign.Gnid = GNID;
        remWorkFlowSign.KeyFieldValue = SourceID;
        WorkFlowClientAdapter wfAdapter = new WorkFlowClientAdapter();
        wfAdapter.GetWorkFlowAssistantRefer().GetApproveResult(remWorkFlowSign, out outStr, out ErrMsg);
        if (string.IsNullOrEmpty(ErrMsg))
        {
            BindData();
        }
        else
        {
            GetContidionPageUrl(Context, ErrMsg);
        }
    }

    /// <summary>
    /// 获取导向页面的url
    /// </summary>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        //获取类型
        ContidionSoaWorkFlow csw = new ContidionSoaWorkFlow();
        csw.ExectueContidionSOA(context, alertMsg);
    }

    private void BindData()
    {
        DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(outStr);
        // Only the header caption changes; the style lookup below still uses the column name
        // 本次流程序号.
        ds.Tables[0].Columns["本次流程序号"].Caption = "流程序号";
        EMGrid emGrid1 = new EMGrid();
        emGrid1.ClientScript = ClientScript;
        emGrid1.ID = "WFHisGrid";
        emGrid1.SourceData = ds;
        emGrid1.Width = 695;
        emGrid1.ClientInstanceName = "WFHisGrid";
        emGrid1.ContentHeight = 440;
        emGrid1.ClientInstanceName = "WFHisGrid";
        emGrid1.IsEditGrid = false;
        // The 编号 column is hidden but still serves as the grid's key field.
        ControlStyle CS = new ControlStyle();
        CS.Visible = false;
        emGrid1.AddControlStyleSet("编号", CS);
        emGrid1.ZebraCrossing = true;
        emGrid1.KeyFieldName = "编号";
        emGrid1.ControlHeadStyleSet["本次流程序号"].CellAlign = "center";
        // The script block is registered before Create builds the grid, and a new Guid key keeps
        // it apart from other blocks.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid1.GetEMGridJs(), true);
        emGrid1.Create();
        emGrid1.RegScrollJs();
        // The grid's container is appended to the form after its existing controls.
        form1.Controls.Add(emGrid1.FatherDiv);

    }

    protected new DefaultProfile Profile {
        get {
        return ((DefaultProfile) (Context.Profile));
    }
}

    protected new HttpApplication ApplicationInstance {
        get {
        return this.Context.ApplicationInstance;
    }
}
}

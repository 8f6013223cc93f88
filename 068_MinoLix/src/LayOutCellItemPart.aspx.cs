/*
 * Shows the clause parts held by one layout-table cell. Page_Load reads cellguid from the query
 * string. If it is present, the layout-table service returns the parts as XML. UseEMGrid turns
 * that XML into a grid sized by the Width and Height request values and places it in
 * div_FatherControl.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MelsaNia;
using MilaVan;
using MinoLix.FormatDraft;

public partial class WebPage_FormatHTDraft_LayOutCellItemPart : EMFormatDraft, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        object cellguid = Request.QueryString["cellguid"];
        // Without cellguid the service is not called and the page renders with an empty container.
        if (cellguid != null)
        {
            AccessROServer link = new AccessROServer();
            string sXmlCon;
            string str2;
            IDraftLayOutTableService access1 = link.GetDraftLayOutTableService();
            if (access1.GetItemPartDS(cellguid.ToString(), out sXmlCon, out str2))
            {
                this.UseEMGrid(MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(sXmlCon));
            }
        }
    }

    private void UseEMGrid(DataSet ds)
    {
        // The clause item page passes an empty string here; this grid gets the literal below as
        // its row double-click argument instead.
        string strClientMethodHandleRowDblClick = "布局表格";
        int width = int.Parse(Request["Width"]);
        int height = int.Parse(Request["Height"]);
        ContractDraftTempletGridCreatOr gridCreatOr = new ContractDraftTempletGridCreatOr();
        // "ID" is passed as the key column of the grid rows.
        EMGrid eMGrid = gridCreatOr.GetContractEMGrid(ds, width, height, "ID", strClientMethodHandleRowDblClick);
        eMGrid.ClientScript = ClientScript;
        eMGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), eMGrid.GetEMGridJs(), true);
        div_FatherControl.Controls.Add(eMGrid.FatherDiv);
    }
}

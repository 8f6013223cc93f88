/*
 * Lists the parts of one template clause in a grid. Page_Load reads tid and id from the query
 * string. When id is positive, it asks the template service for the clause's items. On success,
 * UseEMGrid turns the returned XML into a DataSet, builds a grid at the requested size and
 * attaches it to div_FatherControl.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MelsaNia;
using MilaVan;
using MinoLix.FormatDraft;
using MinoLix.Util.Xml;

public partial class WebPage_FormatHTDraft_ItemPart : EMFormatDraft, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    public string Tid = "";
    public int Id;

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
        Tid = Request.QueryString["tid"].ToString();
        // Both tid and id are required, since a missing value throws. An id of zero or less leaves
        // the page without a grid.
        Id = Convert.ToInt32(Request.QueryString["id"].ToString());
        if (Id > 0)
        {
            AccessROServer link = new AccessROServer();
            string sXmlCon;
            string str2;
            IContractTemplateService access1 = link.GetTemplateServer();
            if (access1.SlectTemplateItem(Id, Tid, out sXmlCon, out str2))
            {
                this.UseEMGrid(DSXmlConvertor.GetDSFromXml(sXmlCon));
            }
        }
    }

    private void UseEMGrid(DataSet ds)
    {
        string strClientMethodHandleRowDblClick = "";
        // Width and Height are read through the Request indexer, which also searches beyond the
        // query string. They are parsed strictly, so both must be present and numeric.
        int width = int.Parse(Request["Width"]);
        int height = int.Parse(Request["Height"]);
        ContractDraftTempletGridCreatOr gridCreatOr = new ContractDraftTempletGridCreatOr();
        EMGrid eMGrid = gridCreatOr.GetContractEMGrid(ds, width, height, "ID", strClientMethodHandleRowDblClick);
        eMGrid.ClientScript = ClientScript;
        eMGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), eMGrid.GetEMGridJs(), true);
        div_FatherControl.Controls.Add(eMGrid.FatherDiv);
    }
}

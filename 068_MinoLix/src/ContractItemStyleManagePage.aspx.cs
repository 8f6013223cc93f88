/*
 * Builds the item-style management grid and places it in the page. Page_Load creates a
 * ContractDraftStyleModelGridCreatOr and gets the grid from it. It gives the grid the page's
 * ClientScriptManager, registers the grid's script and scroll script, and adds the grid's outer
 * div to div_ItemStyle.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MelsaNia;
using MinoLix.UrlUtil;
using MilaVan;
using MinoLix.FormatDraft;

public class WebPage_FormatHTDraft_ContractItemStyleManagePage : EMFormatDraft, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlButton btnPreBrowse;
    protected System.Web.UI.HtmlControls.HtmlButton Button1;
    protected System.Web.UI.HtmlControls.HtmlButton Button2;
    protected System.Web.UI.HtmlControls.HtmlButton Button9;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_ItemStyle;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    private ContractDraftStyleModelGridCreatOr cdsb;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.cdsb = new ContractDraftStyleModelGridCreatOr();
        EMGrid eMGrid = this.cdsb.GetItemStyleManageGrid();
        eMGrid.ClientScript = ClientScript;

        // A new GUID key on each call keeps this block from counting as a duplicate of another
        // block registered under typeof(string). The true argument makes ASP.NET wrap the script
        // in script tags.
        ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), eMGrid.GetEMGridJs(), true);
        eMGrid.RegScrollJs();

        div_ItemStyle.Controls.Add(eMGrid.FatherDiv);

    }
}

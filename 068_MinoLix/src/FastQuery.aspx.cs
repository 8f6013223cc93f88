/*
 * Shows the quick-query page, which lists the current user's saved advanced-search schemes for the
 * module's view. On every request it builds the scheme grid, places it in DivGrid and registers
 * the grid's scroll and behaviour scripts. It also writes the function code and page GUID into
 * hidden fields for client-side use.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using MilaVan;

public partial class WebPage_AdvSearchAndGroup_FastQuery : EMSessionPage
{
    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        txtFunId.Value = EMModuleMain.EMModuleInfo.FunCode.ToString();

        SchemeVindHelperBase helper = new SchemeVindHelperBase();
        // The scheme type is fixed to "AdvSearchScheme", and the module's key field is passed
        // along with the view name.
        EMGrid emGrid = helper.GetSchemeEMGrid(UserID, EMModuleMain.EMModuleInfo.ViewName, "AdvSearchScheme", EMModuleMain.EMModuleInfo.KeyField);
        this.DivGrid.Controls.Add(emGrid.FatherDiv);
        DataSet SchemeDS = emGrid.SourceData;
        emGrid.ClientScript = this.ClientScript;
        emGrid.RegScrollJs();
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);

        txtGUID.Value = this.GUID;
    }
    #endregion
}

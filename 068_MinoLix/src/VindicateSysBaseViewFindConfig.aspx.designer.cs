public partial class EMSoft_DataVindicator_VindicateSysBaseViewFindConfig_VindicateSysBaseViewFindConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UpViewEMGrid;
    protected global::System.Web.UI.WebControls.TreeView ViewTreeView;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyGNID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyOldGNID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

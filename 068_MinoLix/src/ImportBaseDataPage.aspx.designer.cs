public partial class ImportBaseDataPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spTitle;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl importCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdImport;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl closeCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdClose;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl addCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdAdd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl addAllCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdAddAll;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl removeCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdRemove;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl removeAllCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdRemoveAll;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden importModeHidd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hidkey;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSearchFiled;
    protected global::DevExpress.Web.ASPxGridView MainGridData;
    protected global::System.Web.UI.HtmlControls.HtmlTable AllTab;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl MultiSelTab;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl controlButtonDiv;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl importListDiv;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdBSGrid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl sel_RightItemList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGridWidth;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGridHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden keyHidd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden dataCountHidd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSearchTable;
}

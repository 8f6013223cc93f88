public partial class ContractSoftWare_Config_GridColumnVisibilityConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden OpenState;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden PageType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden MainorDetail;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidDetailGUID;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label LabGridBindField;
    protected global::System.Web.UI.WebControls.Label LabGridShowField;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden GridKey;
}

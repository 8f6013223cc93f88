public partial class GroupOrAdvSearchSchemeList
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDescription;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_SchemaNameLab;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_PulicCodeLab;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_SchemaDetailLab;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGrid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtTabname;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtCurrentCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden SchemeDescription;
    protected global::System.Web.UI.WebControls.CheckBox OpenMark;
    protected global::System.Web.UI.WebControls.CheckBox chkcommonUse;
}

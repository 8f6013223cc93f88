public partial class EMSoft_OtherModule_Office_OfficePage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SignList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSecSign;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cmdAddData;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cmd_AddTiaoKuan;
}

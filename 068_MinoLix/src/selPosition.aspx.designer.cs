public partial class AlviNo_OtherModule_SelPosition_selPosition
{
    protected global::System.Web.UI.WebControls.DropDownList sel_post;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class AdvOrderConditionVindPage
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect FieldNameSelect;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden OpenType;
    protected global::System.Web.UI.WebControls.DropDownList OrderTypeSelect;
}

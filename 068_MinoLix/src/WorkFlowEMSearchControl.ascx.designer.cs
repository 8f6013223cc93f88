public partial class WebPage_UserControl_WorkFlowEMSearchControl
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cmdNewAddEditData;
    protected global::System.Web.UI.WebControls.DropDownList sel_FieldName;
}

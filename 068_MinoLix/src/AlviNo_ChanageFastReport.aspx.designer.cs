public partial class AlviNo_ChanageFastReport
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_gridPanel;
    protected global::System.Web.UI.WebControls.Label lab_Title;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_OutFileType;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtKeyFieldName;
}

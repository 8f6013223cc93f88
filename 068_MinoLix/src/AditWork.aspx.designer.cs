public partial class WebPage_WorkSupply_AditWork
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidCurrentUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGridHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGridWidth;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden _Guid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWorkDetail;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_EMGridperson;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_function_;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden typeId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden zrPresonTxt;
}

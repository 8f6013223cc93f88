public partial class WebPage_FormatHTDraft_AddHTDraft
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden DivStat;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ModuleUsingFunName;
    protected global::System.Web.UI.HtmlControls.HtmlSelect category;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidModuleUsingFunID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden remarks;
    protected global::System.Web.UI.HtmlControls.HtmlSelect selOrientation;
    protected global::System.Web.UI.HtmlControls.HtmlSelect selPaperSize;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtBottom;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFooter;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtHeader;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtLeft;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtRight;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTop;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtWidth;
}

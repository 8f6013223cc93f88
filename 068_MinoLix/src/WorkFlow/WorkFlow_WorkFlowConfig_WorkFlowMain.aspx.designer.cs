namespace WorkFlow
{
    public partial class WorkFlow_WorkFlowConfig_WorkFlowMain
    {
        protected global::DevExpress.Web.ASPxGridView MainGrid;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FlowStepDetail;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtHeight;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSearchKey;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSearchType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSearchValue;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtWidth;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

public partial class ContractSoftWare_OtherModule_RelationshipConfig_RelationshipConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl addCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl deleteCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl sortCmdSpa;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl sortCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl sort1CmdSpa;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl sort1Cmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cfglinktitle;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_function_;
}

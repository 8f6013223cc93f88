public partial class ContractSoftWare_OtherModule_BaseData_BaseData
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ConfigCmd;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Heighthid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl InverseAuditingCmd;
    protected global::System.Web.UI.WebControls.TreeView TreeViewBaseData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Widthhid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl addCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl deleteCmd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_TableListArea;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl editCmd;
}

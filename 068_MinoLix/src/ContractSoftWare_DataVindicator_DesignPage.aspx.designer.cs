public partial class ContractSoftWare_DataVindicator_DesignPage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_LeftButton;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabSingleData;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTabBtnList;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTabContentList;
}

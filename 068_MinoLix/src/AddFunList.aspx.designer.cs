public partial class ContractSoftWare_Config_AddFunList
{
    protected global::System.Web.UI.HtmlControls.HtmlInputButton cmdAddData;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_FunCode;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_Page;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_Photo;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trFun;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtImgUrl;
}

public partial class ContractSoftWare_DataVindicator_DefaultValueConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ConMenuDiv;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DeleteDefaultBtn;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden FunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden OpenType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_LeftButton;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tabSingleData;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtKeyFieldName;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtKeyFieldVal;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtOpenType;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTabBtnList;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTabContentList;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden OpenMode;
}

public partial class AlviNo_OtherModule_BussinessCooperateion_Assistance_ModifyPeopdom
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtsourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidUnderTakerID;
    protected global::System.Web.UI.WebControls.CheckBox radModify;
    protected global::System.Web.UI.WebControls.CheckBox radSupplement;
    protected global::System.Web.UI.WebControls.DropDownList selPerson;
}

public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_Hasten_EditHastenPage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidcurrentuser;
    protected global::System.Web.UI.HtmlControls.HtmlSelect selHastenType;
}

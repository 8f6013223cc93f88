public partial class EMSoft_DataController_GuanLianGongNong_NewRelation
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden OpenType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Main;
}

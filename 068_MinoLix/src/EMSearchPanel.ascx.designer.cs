public partial class EMSearchPanel
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hid_FieldMaxlenList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hid_FieldTypeList;
    protected global::System.Web.UI.HtmlControls.HtmlSelect SelFieldMaxLengthMsg;
    protected global::System.Web.UI.HtmlControls.HtmlSelect SelFieldTypeMsg;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden cmdNewAddEditData;
}

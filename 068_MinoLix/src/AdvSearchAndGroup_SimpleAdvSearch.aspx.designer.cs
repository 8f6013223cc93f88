public partial class WebPage_AdvSearchAndGroup_SimpleAdvSearch
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect FieldSelect;
    protected global::System.Web.UI.HtmlControls.HtmlSelect FieldsSelect;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidOperateType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hid_FieldMaxlenList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hid_FieldTypeList;
}

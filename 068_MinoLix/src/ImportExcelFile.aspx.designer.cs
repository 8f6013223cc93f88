public partial class ImportModExcelData_ImportExcelFile
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtremind;
    protected global::System.Web.UI.WebControls.Label labfirsttitle;
    protected global::System.Web.UI.WebControls.Label labTwoTitle;
    protected global::System.Web.UI.WebControls.Label lablasttitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton UploadExcelBtn;
    protected global::System.Web.UI.WebControls.FileUpload ExcelUpload;
    protected global::System.Web.UI.WebControls.Label ErrLable;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ExcelFileName;
    protected global::System.Web.UI.WebControls.DropDownList ExcelNameSelect;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl sndiv;
    protected global::System.Web.UI.WebControls.Button btnSave;
}

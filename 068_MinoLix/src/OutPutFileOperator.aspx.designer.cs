public partial class AlviNo_OtherModule_OutPutFile_OutPutFileOperator
{
    protected global::System.Web.UI.HtmlControls.HtmlInputButton Button1;
}

public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_TransferRead_EditTransferReadPage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSourceID;
}

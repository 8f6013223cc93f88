<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_BussinessCooperation_OtherCooperation_TransferRead_EditTransferReadPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidSourceID" runat="server" />
</form>
</body>
</html>

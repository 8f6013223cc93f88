<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DVindication_ModifyYongYinDate" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtreturndate" runat="server" />
<asp:Button ID="btnSave" runat="server" OnClick="UpdateContractReturnDate" />
</form>
</body>
</html>

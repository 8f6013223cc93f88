<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_ContractItemPreViewPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<table><tr><td id="tdpreview" runat="server"></td></tr></table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlow_DeleteAppMoot" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="BtnDelete" runat="server"></div>
<asp:HiddenField ID="HidAppType" runat="server" />
<table><tr><td id="tdGridContent" runat="server"></td></tr></table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Main_NavPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
</form>
</body>
</html>

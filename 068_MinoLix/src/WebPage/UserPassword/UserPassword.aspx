<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_UserPassword_UserPassword" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="User" runat="server" />
<input type="hidden" id="UserName" runat="server" />
<input type="hidden" id="Guid" runat="server" />
</form>
</body>
</html>

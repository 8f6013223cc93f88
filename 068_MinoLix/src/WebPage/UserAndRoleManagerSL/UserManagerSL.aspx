<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_UserAndRoleManagerSL_UserManagerSL" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

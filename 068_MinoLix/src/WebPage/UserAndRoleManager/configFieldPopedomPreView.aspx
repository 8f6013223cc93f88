<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_UserAndRoleManager_configFieldPopedomPreView" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="MainDiv" runat="server"></div>
</form>
</body>
</html>

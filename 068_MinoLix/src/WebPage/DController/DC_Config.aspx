<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DController_DC_Config" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="menuContainer" runat="server"></div>
</form>
</body>
</html>

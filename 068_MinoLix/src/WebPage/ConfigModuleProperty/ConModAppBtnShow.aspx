<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ConfigModuleProperty_ConModAppBtnShow" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGUID" runat="server" />
</form>
</body>
</html>

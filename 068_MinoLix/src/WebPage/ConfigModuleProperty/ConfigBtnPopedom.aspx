<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ConfigModuleProperty_ConfigBtnPopedom" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidFunType" runat="server" />
<input type="hidden" id="HidUserID" runat="server" />
<div id="div_FunType" runat="server"></div>
<div id="div_Popedom" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_EMShortcutFunConfig_EMShortcutFunAndAddConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidUserID" runat="server" />
<input type="hidden" id="HidGuid" runat="server" />
<div id="GridContainer" runat="server"></div>
</form>
</body>
</html>

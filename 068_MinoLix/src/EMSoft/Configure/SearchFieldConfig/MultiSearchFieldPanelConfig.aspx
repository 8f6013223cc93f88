<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_Configure_SearchFieldConfig_MultiSearchFieldPanelConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidGUID" runat="server" />
<button id="cmdSave" runat="server"></button>
<button id="cmdClose" runat="server"></button>
<div id="div_ControlXml" runat="server"></div>
</form>
</body>
</html>

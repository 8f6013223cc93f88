<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_Configure_SearchFieldConfig_MultiSearchFieldPanelConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

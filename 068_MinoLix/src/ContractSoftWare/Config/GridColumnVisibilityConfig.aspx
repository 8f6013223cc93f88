<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_Config_GridColumnVisibilityConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="GridKey" runat="server" />
</form>
</body>
</html>

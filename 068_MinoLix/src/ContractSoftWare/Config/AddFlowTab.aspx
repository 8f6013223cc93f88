<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_Config_AddFlowTab" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="sel_TabList" runat="server"></select>
</form>
</body>
</html>

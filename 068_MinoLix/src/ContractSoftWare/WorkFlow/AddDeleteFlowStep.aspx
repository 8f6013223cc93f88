<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_WorkFlow_AddDeleteFlowStep" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="SelectedFlowStep" runat="server"></select>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_BaseData_BaseData" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="addCmd" runat="server"></div>
<div id="ConfigCmd" runat="server"></div>
<div id="deleteCmd" runat="server"></div>
<div id="div_TableListArea" runat="server"></div>
<div id="editCmd" runat="server"></div>
<input type="hidden" id="Heighthid" runat="server" />
<div id="InverseAuditingCmd" runat="server"></div>
<asp:TreeView ID="TreeViewBaseData" runat="server" />
<input type="hidden" id="Widthhid" runat="server" />
</form>
</body>
</html>

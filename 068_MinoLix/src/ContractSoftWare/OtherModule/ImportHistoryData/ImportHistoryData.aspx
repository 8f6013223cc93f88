<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_ImportHistoryData_ImportHistoryData" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="importTableList" runat="server" />
</form>
</body>
</html>

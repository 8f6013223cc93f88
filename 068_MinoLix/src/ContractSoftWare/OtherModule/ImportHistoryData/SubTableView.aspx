<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_ImportHistoryData_SubTableView" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_Sub" runat="server"></div>
</form>
</body>
</html>

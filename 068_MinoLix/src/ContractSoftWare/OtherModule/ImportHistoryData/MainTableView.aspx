<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_ImportHistoryData_MainTableView" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<div id="div_SubGrid" runat="server"></div>
<div id="div_MainGrid" runat="server"></div>
</form>
</body>
</html>

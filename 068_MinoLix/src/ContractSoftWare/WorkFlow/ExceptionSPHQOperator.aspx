<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_WorkFlow_ExceptionSPHQOperator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="addCmd" runat="server"></div>
<div id="btnReject" runat="server"></div>
<div id="deleteCmd" runat="server"></div>
<div id="divDelete" runat="server"></div>
<div id="divHistory" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare.BizRevert.WebPage_BizRevert_downLoadFieldPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

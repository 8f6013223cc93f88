<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_UserAndRoleManager_UserOfRole" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_UserOfRoleList" runat="server"></div>
</form>
</body>
</html>

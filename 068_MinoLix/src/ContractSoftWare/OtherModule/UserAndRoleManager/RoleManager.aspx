<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_UserAndRoleManager_RoleManager" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_RoleListArea" runat="server"></div>
</form>
</body>
</html>

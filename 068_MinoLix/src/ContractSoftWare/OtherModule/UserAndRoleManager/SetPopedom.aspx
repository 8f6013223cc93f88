<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_UserAndRoleManager_SetPopedom" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_FunType" runat="server"></div>
<div id="div_PopedomLeft" runat="server"></div>
<div id="div_PopedomRight" runat="server"></div>
</form>
</body>
</html>

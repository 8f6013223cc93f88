<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_UserManager_AddRole" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="roleNameTxt" runat="server" />
<asp:Button ID="enterCmd" runat="server" OnClick="Add" />
</form>
</body>
</html>

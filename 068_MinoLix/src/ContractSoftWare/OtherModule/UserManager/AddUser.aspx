<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_UserManager_AddUser" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="confirmPasswordTxt" runat="server" />
<input type="hidden" id="loginNameTxt" runat="server" />
<input type="hidden" id="loginPasswordTxt" runat="server" />
<input type="hidden" id="userIDTxt" runat="server" />
<input type="hidden" id="userNameTxt" runat="server" />
<asp:Button ID="saveAndCloseCmd" runat="server" OnClick="SaveAndClose" />
<asp:Button ID="saveAndAddCmd" runat="server" OnClick="SaveAndAdd" />
</form>
</body>
</html>

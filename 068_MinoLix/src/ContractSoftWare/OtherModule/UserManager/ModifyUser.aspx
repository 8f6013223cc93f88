<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_UserManager_ModifyUser" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="userIDTxt" runat="server" />
<input type="text" id="userNameTxt" runat="server" />
<asp:TextBox ID="loginNameTxt" runat="server" />
<button id="reSetCmd" runat="server" onserverclick="ReSet"></button>
<button id="saveCmd" runat="server" onserverclick="Save"></button>
</form>
</body>
</html>

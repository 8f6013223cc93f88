<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_UserAndRoleManager_ModifyRoleName" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtOld" runat="server" />
<input type="hidden" id="txtNew" runat="server" />
<asp:Button ID="enterCmd" runat="server" OnClick="Modify" />
</form>
</body>
</html>

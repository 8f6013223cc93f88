<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_UserAndRoleManager_ConfigPopedomByPost" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGUID" runat="server" />
<asp:TreeView ID="SysModeListTree" runat="server" />
</form>
<select><%= strPostNameSel %></select>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMShortcutFunConfigPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="sel_LeftFunList" runat="server"></select>
<select id="sel_RightFunList" runat="server"></select>
<input type="hidden" id="txtGUID" runat="server" />
</form>
</body>
</html>

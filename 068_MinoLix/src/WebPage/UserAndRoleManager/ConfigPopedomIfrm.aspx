<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_UserAndRoleManager_ConfigPopedomIfrm" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidFunID" runat="server" />
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidPostID" runat="server" />
</form>
<div><%= ShowHtml %></div>
</body>
</html>

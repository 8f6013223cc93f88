<%@ Page Language="C#" AutoEventWireup="true" Inherits="MessageInfo" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divPromptInfo" runat="server"></div>
<input type="hidden" id="close_tag" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_PromptInfo" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="close_tag" runat="server" />
<div id="divPromptInfo" runat="server"></div>
</form>
</body>
</html>

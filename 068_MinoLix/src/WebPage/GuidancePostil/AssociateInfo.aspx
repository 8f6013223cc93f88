<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_AssociateInfo" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="close_tag" runat="server" />
<input type="hidden" id="HidappResult" runat="server" />
<div id="divPromptInfo" runat="server"></div>
</form>
</body>
</html>

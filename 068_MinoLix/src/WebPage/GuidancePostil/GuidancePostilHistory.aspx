<%@ Page Language="C#" AutoEventWireup="true" Inherits="GuidancePostilHistory" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGUID" runat="server" />
<div id="div_Show" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChooseMind" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divHistory" runat="server"></div>
<input type="hidden" id="hidUserId" runat="server" />
</form>
</body>
</html>

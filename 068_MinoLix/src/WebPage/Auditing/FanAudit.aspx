<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Auditing_FanAudit" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divButton" runat="server"></div>
<div id="div_function_" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ErrorInfo" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divInfo" runat="server"></div>
</form>
</body>
</html>

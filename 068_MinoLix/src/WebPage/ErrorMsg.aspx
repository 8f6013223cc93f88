<%@ Page Language="C#" AutoEventWireup="true" Inherits="ErrorMsg" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divErrorInfo" runat="server"></div>
</form>
</body>
</html>

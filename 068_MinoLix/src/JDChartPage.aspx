<%@ Page Language="C#" AutoEventWireup="true" Inherits="JDChartPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

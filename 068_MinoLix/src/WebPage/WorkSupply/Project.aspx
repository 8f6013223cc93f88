<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkSupply_Project" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divProject" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlow_InnerFlow" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divContent" runat="server"></div>
</form>
</body>
</html>

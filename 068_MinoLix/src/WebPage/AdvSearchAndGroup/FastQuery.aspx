<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_AdvSearchAndGroup_FastQuery" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="DivGrid" runat="server"></div>
<input type="text" id="txtFunId" runat="server" />
<input type="text" id="txtGUID" runat="server" />
</form>
</body>
</html>

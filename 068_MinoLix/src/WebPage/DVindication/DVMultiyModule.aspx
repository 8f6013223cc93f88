<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DVindication_DVMultiyModule" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
<div id="panelbar" runat="server"></div>
<input type="hidden" id="searchInput" runat="server" />
</form>
</body>
</html>

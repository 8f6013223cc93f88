<%@ Page Language="C#" AutoEventWireup="true" Inherits="CiteZonePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="closeCmd" runat="server"></div>
<div id="container" runat="server"></div>
<div id="importCmd" runat="server"></div>
<input type="hidden" id="importFieldHidd" runat="server" />
<table><tr><td id="tdCiteData" runat="server"></td></tr></table>
<table><tr><td id="tdClose" runat="server"></td></tr></table>
<div id="titleSpn" runat="server"></div>
</form>
</body>
</html>

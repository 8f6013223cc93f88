<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_HistroyFreeBook" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_tab" runat="server"></div>
</form>
</body>
</html>

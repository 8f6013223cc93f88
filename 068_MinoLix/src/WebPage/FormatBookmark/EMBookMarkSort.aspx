<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_EMBookMarkSort" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="sel_bookItem" runat="server"></select>
</form>
</body>
</html>

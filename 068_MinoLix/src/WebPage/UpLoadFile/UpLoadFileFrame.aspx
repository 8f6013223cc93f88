<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_UpLoadFile_UpLoadFileFrame" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
<div><%= RadioBtnHtml %></div>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Office_FileVersionList" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="DataJsons" runat="server" />
</form>
</body>
</html>

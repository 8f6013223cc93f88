<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_history_HistoryContent" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

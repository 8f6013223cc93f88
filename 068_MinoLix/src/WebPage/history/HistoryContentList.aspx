<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_history_HistoryContentList" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_list" runat="server"></div>
</form>
</body>
</html>

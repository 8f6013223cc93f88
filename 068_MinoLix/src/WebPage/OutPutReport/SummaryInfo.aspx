<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_OutPutReport_SummaryInfo" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="tableDiv" runat="server"></div>
</form>
</body>
</html>

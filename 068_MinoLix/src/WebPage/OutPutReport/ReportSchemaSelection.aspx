<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_OutPutReport_ReportSchemaSelection" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidFunID" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<div id="GridContainer" runat="server"></div>
</form>
</body>
</html>

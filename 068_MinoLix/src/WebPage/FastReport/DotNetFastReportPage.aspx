<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FastReport_DotNetFastReportPage" %>
<%@ Register Assembly="FastReport.Web" Namespace="FastReport.Web" TagPrefix="fr" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<fr:WebReport ID="WebReport" runat="server" />
</form>
</body>
</html>

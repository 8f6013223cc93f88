<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare.DataStatisticor.WebPage_DataStatisticor_DataSegmentChartSLPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

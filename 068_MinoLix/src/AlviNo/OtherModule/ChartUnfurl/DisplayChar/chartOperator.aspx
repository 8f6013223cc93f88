<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_ChartUnfurl_DisplayChar_chartOperator" %>
<%@ Register Assembly="DevExpress.XtraCharts" Namespace="DevExpress.XtraCharts.Web" TagPrefix="dxc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dxc:WebChartControl ID="WebChartControl1" runat="server" />
</form>
</body>
</html>

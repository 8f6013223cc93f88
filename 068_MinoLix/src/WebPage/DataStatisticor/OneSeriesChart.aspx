<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_OneSeriesChart" %>
<%@ Register Assembly="OpenFlashChart" Namespace="OpenFlashChart" TagPrefix="ofc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<ofc:OpenFlashChartControl ID="OpenFlashChartControl1" runat="server" />
<input type="hidden" id="ShowLarger" runat="server" />
<div id="ChangeShowDiv" runat="server"></div>
<div id="ChartDiv" runat="server"></div>
<div id="GridDiv" runat="server"></div>
<input type="hidden" id="txtSearchYear" runat="server" />
<asp:TextBox ID="hideGrapType" runat="server" />
<div id="EmGridDiv" runat="server"></div>
<asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
</form>
</body>
</html>

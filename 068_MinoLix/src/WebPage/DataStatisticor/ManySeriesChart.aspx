<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_ManySeriesChart" %>
<%@ Register Assembly="OpenFlashChart" Namespace="OpenFlashChart" TagPrefix="ofc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:RadioButtonList ID="RadioChartList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RadioChartList_SelectedIndexChanged"><asp:ListItem Value="BarChart" /><asp:ListItem Value="LineChart" /></asp:RadioButtonList>
<ofc:OpenFlashChartControl ID="OpenFlashChartControl1" runat="server" />
<input type="hidden" id="ShowLarger" runat="server" />
<div id="ToolDiv" runat="server"></div>
<div id="divFlashContainer" runat="server"></div>
<asp:TextBox ID="txtSeriesCount" runat="server" />
<input type="hidden" id="txtSearchYear" runat="server" />
<asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_FlashChartForOneContract" %>
<%@ Register Assembly="OpenFlashChart" Namespace="OpenFlashChart" TagPrefix="ofc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divFlashContainer" runat="server"></div>
<asp:RadioButtonList ID="RadioChartList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RadioChartList_SelectedIndexChanged"><asp:ListItem Value="BarChart" /><asp:ListItem Value="LineChart" /><asp:ListItem Value="AreaChart" /></asp:RadioButtonList>
<ofc:OpenFlashChartControl ID="OpenFlashChartControl1" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_FlashChartContent" %>
<%@ Register Assembly="OpenFlashChart" Namespace="OpenFlashChart" TagPrefix="ofc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
<div id="div_SearchPanel" runat="server"></div>
<div id="div_searchTitle" runat="server"></div>
<div id="divFlashContainer" runat="server"></div>
<asp:RadioButtonList ID="RadioChartList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RadioChartList_SelectedIndexChanged"><asp:ListItem Value="BarChart" /><asp:ListItem Value="LineChart" /></asp:RadioButtonList>
<div id="ToolDiv" runat="server"></div>
<input type="text" id="txtSearchXml" runat="server" />
<input type="text" id="txtSeriesCount" runat="server" />
<input type="text" id="txtWidth" runat="server" />
<ofc:OpenFlashChartControl ID="OpenFlashChartControl1" runat="server" />
</form>
</body>
</html>

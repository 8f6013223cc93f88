<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_FlashChartContent" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
<div id="div_SearchPanel" runat="server"></div>
<div id="div_searchTitle" runat="server"></div>
<div id="divFlashContainer" runat="server"></div>
<asp:DropDownList ID="RadioChartList" runat="server" />
<div id="ToolDiv" runat="server"></div>
<input type="text" id="txtSearchXml" runat="server" />
<input type="text" id="txtSeriesCount" runat="server" />
<input type="text" id="txtWidth" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_FlashChartForOneContract" %>
<%@ Register Assembly="OpenFlashChart" Namespace="OpenFlashChart" TagPrefix="ofc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divFlashContainer" runat="server"></div>
<asp:DropDownList ID="RadioChartList" runat="server" />
<ofc:OpenFlashChartControl ID="OpenFlashChartControl1" runat="server" />
</form>
</body>
</html>

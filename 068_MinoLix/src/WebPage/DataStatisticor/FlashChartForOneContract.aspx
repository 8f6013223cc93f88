<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_FlashChartForOneContract" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divFlashContainer" runat="server"></div>
<asp:DropDownList ID="RadioChartList" runat="server" />
</form>
</body>
</html>

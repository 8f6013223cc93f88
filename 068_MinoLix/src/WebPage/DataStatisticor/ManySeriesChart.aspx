<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_ManySeriesChart" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divFlashContainer" runat="server"></div>
<asp:TextBox ID="txtSeriesCount" runat="server" />
<input type="hidden" id="txtSearchYear" runat="server" />
<asp:TextBox ID="btnSearch" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_OneSeriesChart" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="GridDiv" runat="server"></div>
<input type="hidden" id="txtSearchYear" runat="server" />
<asp:TextBox ID="hideGrapType" runat="server" />
<asp:TextBox ID="btnSearch" runat="server" />
</form>
</body>
</html>

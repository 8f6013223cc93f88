<%@ Page Language="C#" AutoEventWireup="true" Inherits="FastReport_BudgetReportCondition" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btnCreateReport" runat="server" OnClick="btnCreateReport_Click" />
<asp:DropDownList ID="ddlMonth" runat="server" />
<asp:DropDownList ID="ddlTeams" runat="server" />
<asp:DropDownList ID="ddlYear" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Budget_BudgetStatReport" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btnXlsExport" runat="server" OnClick="btnXlsExport_Click" />
<asp:Button ID="btnXlsxExport" runat="server" OnClick="btnXlsxExport_Click" />
<asp:GridView ID="GridView2" runat="server" OnDataBound="GridView2_DataBound" OnRowDataBound="GridView2_RowDataBound" />
<div id="masterRecordWrapper" runat="server"></div>
</form>
</body>
</html>

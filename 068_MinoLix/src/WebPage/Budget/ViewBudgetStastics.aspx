<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Budget_ViewBudgetStastics" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="ASPxGridView1" runat="server"></dx:ASPxGridView>
<asp:Button ID="btnXlsExport" runat="server" OnClick="btnXlsExport_Click" />
<div id="masterRecordWrapper" runat="server"></div>
<asp:Button ID="btnXlsxExport" runat="server" OnClick="btnXlsxExport_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxvoVia.WebPage.EvaluationPaper.WebPage_EvaluationPaper_PartManger" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="settingGrid" runat="server"></dx:ASPxGridView>
<input type="hidden" id="HidAppQue" runat="server" />
<input type="hidden" id="HidAppQuestGuid" runat="server" />
<asp:GridView ID="settingGrid" runat="server" OnRowCommand="settingGrid_RowCommand"></asp:GridView>
</form>
</body>
</html>

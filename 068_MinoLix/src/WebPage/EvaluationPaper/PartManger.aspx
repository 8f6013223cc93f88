<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxvoVia.WebPage.EvaluationPaper.WebPage_EvaluationPaper_PartManger" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="settingGrid" runat="server" OnRowUpdating="settingGrid_RowUpdating" OnRowCommand="settingGrid_RowCommand" OnCustomCallback="settingGrid_CustomCallBack" OnRowDeleting="settingGrid_RowDeleting" OnStartRowEditing="settingGrid_StartRowEditing"></dx:ASPxGridView>
<input type="hidden" id="HidAppQue" runat="server" />
<input type="hidden" id="HidAppQuestGuid" runat="server" />
</form>
</body>
</html>

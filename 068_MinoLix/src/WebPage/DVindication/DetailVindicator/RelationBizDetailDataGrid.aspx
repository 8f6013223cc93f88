<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DVindication_DetailVindicator_RelationBizDetailDataGrid" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="XMLFileName" runat="server" />
<input type="hidden" id="txtFunId" runat="server" />
<input type="hidden" id="txtBrowseFunid" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtOpenType" runat="server" />
<input type="hidden" id="txtDetailRelationFieldName" runat="server" />
<input type="hidden" id="txtMasterFunId" runat="server" />
<dx:ASPxGridView ID="ASPxGridView1" runat="server" OnStartRowEditing="Grid_StartRowEditing" OnRowUpdating="settingGrid_RowUpdating" OnRowInserting="ASPxGridView1_RowInserting" OnRowDeleting="ASPxGridView1_RowDeleting"></dx:ASPxGridView>
</form>
</body>
</html>

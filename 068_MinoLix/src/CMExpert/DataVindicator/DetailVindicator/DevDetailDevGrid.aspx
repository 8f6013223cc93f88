<%@ Page Language="C#" AutoEventWireup="true" Inherits="CMExpert_DataVindicator_DetailVindicator_DevDetailDevGrid" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxCallback ID="ASPxCallback1" runat="server" OnCallback="ASPxCallback1_Callback" />
<dx:ASPxGridView ID="ASPxGridView1" runat="server" OnCustomCallback="MainGridData_CustomCallback" OnStartRowEditing="Grid_StartRowEditing" OnRowUpdating="settingGrid_RowUpdating" OnRowInserting="ASPxGridView1_RowInserting" OnRowDeleting="ASPxGridView1_RowDeleting" />
<div id="div_detailcontrols" runat="server"></div>
<div id="div_EMWebDetailGrid" runat="server"></div>
<div id="divDetailBtn" runat="server"></div>
<input type="hidden" id="IsLoadGridData" runat="server" />
<input type="hidden" id="NoModifyFieldList" runat="server" />
<input type="hidden" id="NoRenewFieldList" runat="server" />
<input type="hidden" id="txtDetailFunCode" runat="server" />
<input type="hidden" id="txtdetailgrideditmode" runat="server" />
<input type="hidden" id="txtDetailGridHeight" runat="server" />
<input type="hidden" id="txtDetailName" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtKeyFieldName" runat="server" />
<input type="hidden" id="txtLanguage" runat="server" />
<input type="hidden" id="txtNoVisbleDetailFieldList" runat="server" />
<input type="hidden" id="txtOpenType" runat="server" />
<input type="hidden" id="txtPostCode" runat="server" />
<input type="hidden" id="txtUserCode" runat="server" />
<input type="hidden" id="XMLFileName" runat="server" />
<input type="hidden" id="XMLFilePath" runat="server" />
</form>
</body>
</html>

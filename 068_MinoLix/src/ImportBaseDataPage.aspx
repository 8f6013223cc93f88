<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportBaseDataPage" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="spTitle" runat="server"></div>
<div id="importCmd" runat="server"></div>
<div id="tdImport" runat="server"></div>
<div id="closeCmd" runat="server"></div>
<div id="tdClose" runat="server"></div>
<div id="addCmd" runat="server"></div>
<div id="tdAdd" runat="server"></div>
<div id="addAllCmd" runat="server"></div>
<div id="tdAddAll" runat="server"></div>
<div id="removeCmd" runat="server"></div>
<div id="tdRemove" runat="server"></div>
<div id="removeAllCmd" runat="server"></div>
<div id="tdRemoveAll" runat="server"></div>
<input type="hidden" id="importModeHidd" runat="server" />
<input type="hidden" id="Hidkey" runat="server" />
<input type="hidden" id="HidSearchFiled" runat="server" />
<dx:ASPxGridView ID="MainGridData" runat="server"></dx:ASPxGridView>
<table id="AllTab" runat="server"><tr><td></td></tr></table>
<div id="MultiSelTab" runat="server"></div>
<div id="controlButtonDiv" runat="server"></div>
<div id="importListDiv" runat="server"></div>
<div id="tdBSGrid" runat="server"></div>
<div id="sel_RightItemList" runat="server"></div>
<input type="hidden" id="HidGridWidth" runat="server" />
<input type="hidden" id="HidGridHeight" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="keyHidd" runat="server" />
<input type="hidden" id="dataCountHidd" runat="server" />
<input type="hidden" id="HidSearchTable" runat="server" />
</form>
</body>
</html>

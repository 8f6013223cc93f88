<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportCommonLanguagePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtuserid" runat="server" />
<input type="hidden" id="txtfuncode" runat="server" />
<input type="hidden" id="txtSponsorFieldName" runat="server" />
<input type="hidden" id="txtHeight" runat="server" />
<input type="hidden" id="txtDescriptionTitle" runat="server" />
<input type="hidden" id="txtRemarkTitle" runat="server" />
<input type="hidden" id="txtSponsorField" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="importModeHidd" runat="server" />
<div id="spFunName" runat="server"></div>
<table><tr><td id="tdCite" runat="server"></td></tr></table>
<button id="importCmd" runat="server"></button>
<table><tr><td id="tdAdd" runat="server"></td></tr></table>
<button id="btnAdd" runat="server"></button>
<table><tr><td id="tdModify" runat="server"></td></tr></table>
<button id="btnEdit" runat="server"></button>
<table><tr><td id="tdDelete" runat="server"></td></tr></table>
<button id="btnDel" runat="server"></button>
<table><tr><td id="tdClose" runat="server"></td></tr></table>
<button id="btnClose" runat="server"></button>
<table><tr><td id="tdEMGrid" runat="server"></td></tr></table>
<table><tr><td id="tdCommonLanModify" runat="server"></td></tr></table>
<table><tr><td id="tdDesc" runat="server"></td></tr></table>
<table><tr><td id="tdPubSign" runat="server"></td></tr></table>
<table><tr><td id="tdRemark" runat="server"></td></tr></table>
<table><tr><td id="tdSave" runat="server"></td></tr></table>
<button id="btnSave" runat="server"></button>
<table><tr><td id="tdSClose" runat="server"></td></tr></table>
<button id="btnCloseModify" runat="server"></button>
</form>
</body>
</html>

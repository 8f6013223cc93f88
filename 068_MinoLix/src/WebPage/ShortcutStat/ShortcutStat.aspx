<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare.ShortcutStat.WebPage_ShortcutStat_ShortcutStat" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<table><tr><td id="tdJSAP" runat="server"></td></tr></table>
<table><tr id="trJSAP" runat="server"><td></td></tr></table>
<table><tr><td id="tdYJJZ" runat="server"></td></tr></table>
<table><tr id="trYJJZ" runat="server"><td></td></tr></table>
<table><tr><td id="tdCompareChart" runat="server"></td></tr></table>
</form>
</body>
</html>

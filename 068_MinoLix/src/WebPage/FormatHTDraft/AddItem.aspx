<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_AddItem" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="checkbox" id="ckTableJoin" runat="server" />
<select id="selItemDuty" runat="server"></select>
<select id="selItemType" runat="server"></select>
<div id="spanTitle" runat="server"></div>
<div id="txtTableJoin" runat="server"></div>
</form>
</body>
</html>

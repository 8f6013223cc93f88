<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_MangerItemPart" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="inputType" runat="server" />
<input type="checkbox" id="chkNewPara" runat="server" />
<select id="selectTableName" runat="server"></select>
<select id="VarUseingTableSelect" runat="server"></select>
<select id="selectName" runat="server"></select>
<select id="WareUsingTableSelect" runat="server"></select>
<input type="text" id="SelectOption" runat="server" />
</form>
</body>
</html>

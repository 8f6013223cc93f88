<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_DraftTemplatePreViewPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="button" id="btnSave" runat="server" />
<div id="divVarSelect" runat="server"></div>
<input type="hidden" id="HidDraftID" runat="server" />
<input type="hidden" id="HidGNID" runat="server" />
<table><tr><td id="MainTD" runat="server"></td></tr></table>
</form>
</body>
</html>

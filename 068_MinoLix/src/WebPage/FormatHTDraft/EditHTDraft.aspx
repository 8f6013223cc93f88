<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_EditHTDraft" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divItem" runat="server"></div>
<input type="hidden" id="hidTemplateId" runat="server" />
<select id="selectedItemID" runat="server"></select>
</form>
<ul><%= ItemString %></ul>
</body>
</html>

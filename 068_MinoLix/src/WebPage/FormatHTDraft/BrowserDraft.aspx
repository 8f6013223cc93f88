<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_BrowserDraft" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_content" runat="server"></div>
<input type="text" id="txtDraftID" runat="server" />
</form>
</body>
</html>

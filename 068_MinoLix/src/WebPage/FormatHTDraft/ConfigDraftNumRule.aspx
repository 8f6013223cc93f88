<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_ConfigDraftNumRule" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divNumRuleList" runat="server"></div>
<input type="hidden" id="KeyValHid" runat="server" />
</form>
</body>
</html>

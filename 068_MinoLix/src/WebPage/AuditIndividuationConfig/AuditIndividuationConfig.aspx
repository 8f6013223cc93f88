<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_AuditIndividuationConfig_AuditIndividuationConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divConfigUser" runat="server"></div>
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidPreCondition" runat="server" />
<input type="hidden" id="HidUserID" runat="server" />
</form>
</body>
</html>

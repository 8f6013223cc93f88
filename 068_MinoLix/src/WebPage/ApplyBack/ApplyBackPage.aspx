<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ApplyBack_ApplyBackPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="ApplyBackType" runat="server"></select>
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="HidGuidAftCondition" runat="server" />
<input type="hidden" id="HidPrincipalID" runat="server" />
<input type="hidden" id="HidSourceID" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlow_ChooseWorkFlowMember" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidAppType" runat="server" />
<input type="hidden" id="HidColumnMsg" runat="server" />
<input type="hidden" id="HidPrincipalID" runat="server" />
<table id="TabMemberList" runat="server"><tr><td></td></tr></table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlowWatch_UpdateApproveRecord" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidAfterCondition" runat="server" />
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidType" runat="server" />
<input type="hidden" id="HidValue" runat="server" />
</form>
</body>
</html>

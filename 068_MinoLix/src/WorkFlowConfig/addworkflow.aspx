<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlowConfig_addworkflow" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="ChargeManName" runat="server" />
<input type="text" id="CMText" runat="server" />
<input type="text" id="DText" runat="server" />
<input type="hidden" id="guid" runat="server" />
<input type="hidden" id="WorkFlowID" runat="server" />
</form>
</body>
</html>

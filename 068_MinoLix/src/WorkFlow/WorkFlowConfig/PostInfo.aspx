<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow.WorkFlow_WorkFlowConfig_PostInfo" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="workFlowIDText" runat="server" />
</form>
</body>
</html>

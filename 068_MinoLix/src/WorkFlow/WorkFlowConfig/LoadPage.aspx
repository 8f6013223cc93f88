<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlowConfig_LoadPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtLangType" runat="server" />
</form>
</body>
</html>

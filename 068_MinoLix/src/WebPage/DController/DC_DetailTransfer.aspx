<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DController_DC_DetailTransfer" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtGridMode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
</form>
</body>
</html>

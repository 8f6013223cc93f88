<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_Configure_TabPageConfig_TabPageConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
</form>
</body>
</html>

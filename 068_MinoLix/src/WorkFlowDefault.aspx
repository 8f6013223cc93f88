<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlowDefault" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidWidth" runat="server" />
<input type="hidden" id="HidHeight" runat="server" />
</form>
</body>
</html>

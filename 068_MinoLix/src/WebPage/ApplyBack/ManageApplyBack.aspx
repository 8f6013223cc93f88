<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ApplyBack_ManageApplyBack" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="gridwidth" runat="server" />
<input type="hidden" id="gridheight" runat="server" />
<input type="hidden" id="HidSourceID" runat="server" />
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidPrincipalID" runat="server" />
<div id="div_FatherControl" runat="server"></div>
</form>
</body>
</html>

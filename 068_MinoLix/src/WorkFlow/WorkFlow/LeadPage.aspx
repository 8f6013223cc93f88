<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlow_LeadPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtType" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtKeyFieldVal" runat="server" />
<input type="hidden" id="txtUserCode" runat="server" />
<input type="hidden" id="txtPostID" runat="server" />
<input type="hidden" id="ZeRenRen" runat="server" />
<input type="hidden" id="HidFirstUserID" runat="server" />
<input type="hidden" id="HidWidth" runat="server" />
<input type="hidden" id="HidHeight" runat="server" />
</form>
</body>
</html>

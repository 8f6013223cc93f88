<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_ExceptionSPHQOperate_LoadPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidKeyValue" runat="server" />
<input type="hidden" id="HidType" runat="server" />
<input type="hidden" id="HidUserID" runat="server" />
</form>
</body>
</html>

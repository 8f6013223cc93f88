<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BatchRemove_HandOverLog" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="hidGridGuid" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_DraftBargain" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_SelPosition_selPosition" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="sel_post" runat="server"></asp:DropDownList>
</form>
</body>
</html>

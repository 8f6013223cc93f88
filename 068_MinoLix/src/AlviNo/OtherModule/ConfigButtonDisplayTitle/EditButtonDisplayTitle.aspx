<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_ConfigButtonDisplayTitle_EditButtonDisplayTitle" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="txtChiDisTitle" runat="server" />
<input type="text" id="txtChiProTitle" runat="server" />
<input type="text" id="txtEngDisTitle" runat="server" />
<input type="text" id="txtEngProTitle" runat="server" />
<input type="text" id="txtFanDisTitle" runat="server" />
<input type="text" id="txtFanProTitle" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_SL_EMDataControl" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="txtFunCode" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtKeyField" runat="server" />
<input type="text" id="txtLanguage" runat="server" />
<input type="text" id="txtUserCode" runat="server" />
</form>
</body>
</html>

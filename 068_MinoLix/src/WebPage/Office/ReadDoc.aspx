<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_Office_ReadDoc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

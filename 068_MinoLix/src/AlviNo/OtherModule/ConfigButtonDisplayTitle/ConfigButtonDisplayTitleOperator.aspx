<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_ConfigButtonDisplayTitle_ConfigButtonDisplayTitleOperator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

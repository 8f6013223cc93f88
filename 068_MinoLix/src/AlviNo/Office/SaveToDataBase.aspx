<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_Office_SaveToDataBase" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

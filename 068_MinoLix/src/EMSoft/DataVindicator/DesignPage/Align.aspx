<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_DataVindicator_DesignPage_Align" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_Configure_TabPageConfig_DataGrid" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_TabPageGrid" runat="server"></div>
</form>
</body>
</html>

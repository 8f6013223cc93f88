<%@ Page Language="C#" AutoEventWireup="true" Inherits="BaseDataSortPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="ListView2" runat="server" />
</form>
</body>
</html>

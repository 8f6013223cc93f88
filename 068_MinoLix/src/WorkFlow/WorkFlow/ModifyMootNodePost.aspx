<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlow_ModifyMootNodePost" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

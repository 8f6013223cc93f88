<%@ Page Language="C#" AutoEventWireup="true" Inherits="ToDoListPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="RemindCntDiv" runat="server"></div>
<input type="hidden" id="hiddenPageSize" runat="server" value="10" />
</form>
</body>
</html>

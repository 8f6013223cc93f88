<%@ Page Language="C#" AutoEventWireup="true" Inherits="Contract_Main_IndexScan" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_online" runat="server"></div>
</form>
</body>
</html>

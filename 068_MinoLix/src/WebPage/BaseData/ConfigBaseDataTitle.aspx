<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BaseData_ConfigBaseDataTitle" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divContentcontrol" runat="server"></div>
<input type="hidden" id="KeyField" runat="server" />
<input type="hidden" id="TName" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FunModuleMulSearchDefField_SelectFunModule" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_FunctionList" runat="server"></div>
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidPageHeight" runat="server" />
<input type="hidden" id="hidPageWidth" runat="server" />
</form>
</body>
</html>

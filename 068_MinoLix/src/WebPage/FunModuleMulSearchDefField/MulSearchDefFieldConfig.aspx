<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FunModuleMulSearchDefField_MulSearchDefFieldConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_ControlXml" runat="server"></div>
<input type="hidden" id="hidGUID" runat="server" />
</form>
</body>
</html>

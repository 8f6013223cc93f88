<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ConfigFunctionModuleDefaultField_FunctionModuleShowPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="configFrame" runat="server"></div>
<div id="div_FunctionList" runat="server"></div>
<div id="div_IfrmPan" runat="server"></div>
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidPageHeight" runat="server" />
<input type="hidden" id="hidPageWidth" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ObroTo_AssBinaryData" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidAssKeyFieldName" runat="server" />
<input type="hidden" id="hidDisplayFieldName" runat="server" />
<input type="hidden" id="hidAssFunction" runat="server" />
<input type="hidden" id="hidDisplayField" runat="server" />
<div id="div_FatherControl" runat="server"></div>
</form>
</body>
</html>

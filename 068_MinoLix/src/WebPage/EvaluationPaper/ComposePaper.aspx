<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_EvaluationPaper_ComposePaper" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_detail" runat="server"></div>
<div id="div_FatherControl" runat="server"></div>
</form>
</body>
</html>

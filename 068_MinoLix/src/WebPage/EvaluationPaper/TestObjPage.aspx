<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_EvaluationPaper_TestObjPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divTestObj" runat="server"></div>
</form>
</body>
</html>

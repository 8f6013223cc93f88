<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_EvaluationPaper_SetPartWeightPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidPaperId" runat="server" />
<div id="partcontent" runat="server"></div>
</form>
</body>
</html>

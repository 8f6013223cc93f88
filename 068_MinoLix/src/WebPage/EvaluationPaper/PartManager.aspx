<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxvoVia.WebPage.EvaluationPaper.WebPage_EvaluationPaper_PartManager" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divJQGrid" runat="server"></div>
<input type="hidden" id="hidGridColModel" runat="server" />
<input type="hidden" id="hidGridColNames" runat="server" />
<input type="hidden" id="HidAppQue" runat="server" />
<input type="hidden" id="HidAppQuestGuid" runat="server" />
</form>
</body>
</html>

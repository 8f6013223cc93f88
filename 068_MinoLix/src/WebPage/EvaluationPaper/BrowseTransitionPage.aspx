<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxvoVia.WebPage.EvaluationPaper.WebPage_EvaluationPaper_BrowseTransitionPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divGrid1" runat="server"></div>
<asp:DropDownList ID="ddlEvalPeople" runat="server"></asp:DropDownList>
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidEvalPaperId" runat="server" />
<input type="hidden" id="hidEvalProjId" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxvoVia.WebPage.EvaluationPaper.WebPage_EvaluationPaper_QuestionList" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="questionGrid" runat="server"></dx:ASPxGridView>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="BudgetReport" %>
<%@ Register Assembly="FastReport.Web" Namespace="FastReport.Web" TagPrefix="fr" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<fr:WebReport ID="rpt" runat="server" OnStartReport="rpt_StartReport" />
</form>
</body>
</html>

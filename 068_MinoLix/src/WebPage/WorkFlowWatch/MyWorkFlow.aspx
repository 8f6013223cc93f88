<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlowWatch_MyWorkFlow" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_ApproveRecordGrid" runat="server"></div>
</form>
</body>
</html>

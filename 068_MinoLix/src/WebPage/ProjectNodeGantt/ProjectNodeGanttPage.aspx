<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ProjectNodeGantt_ProjectNodeGanttPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="ganttContent" runat="server"></div>
<asp:DropDownList ID="rblViewMode" runat="server" />
</form>
</body>
</html>

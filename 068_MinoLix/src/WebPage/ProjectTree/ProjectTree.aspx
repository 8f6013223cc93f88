<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ProjectTree_ProjectTree" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="tvDiv" runat="server"><asp:TreeView ID="ProjectTree" runat="server" /></div>
<div id="hidTree" runat="server"></div>
</form>
</body>
</html>

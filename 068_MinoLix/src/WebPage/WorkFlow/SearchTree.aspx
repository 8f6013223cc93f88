<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlow_SearchTree" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidSelectMode" runat="server" />
<asp:TreeView ID="SearchTree" runat="server"></asp:TreeView>
<div id="TreeDiv" runat="server"></div>
</form>
</body>
</html>

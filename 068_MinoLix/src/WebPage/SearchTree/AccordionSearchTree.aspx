<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_SearchTree_AccordionSearchTree" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="accordionContainer" runat="server"></div>
<div id="SearchTreeDiv" runat="server"></div>
<input type="text" id="txtFunCode" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtUserID" runat="server" />
</form>
</body>
</html>

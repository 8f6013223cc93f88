<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_SearchTree_SearchTree" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidIfrmHeight" runat="server" />
<input type="hidden" id="HidIfrmWidth" runat="server" />
<div id="SearchContentDiv" runat="server"></div>
<div id="SearchTreeDiv" runat="server"></div>
<input type="hidden" id="txtGUID" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_SearchTree_TreeDataView" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtKeyName" runat="server" />
<input type="hidden" id="HidDivHeight" runat="server" />
<input type="hidden" id="HidDivWidth" runat="server" />
<asp:TreeView ID="SearchTreeView" runat="server"></asp:TreeView>
</form>
</body>
</html>

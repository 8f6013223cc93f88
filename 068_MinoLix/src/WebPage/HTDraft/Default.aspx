<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_HTDraft_Default" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtCategoryId" runat="server" />
<input type="hidden" id="HidGNID" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<button id="submitCmd" runat="server"></button>
<button id="AuditingCmd" runat="server"></button>
<button id="closeCmd" runat="server"></button>
<button id="btnEdit" runat="server"></button>
<button id="btnDelete" runat="server"></button>
<button id="deleteCmd" runat="server"></button>
<button id="btnValidStyle" runat="server"></button>
<button id="Button9" runat="server"></button>
<div id="divSearchPanle" runat="server"></div>
<div id="div_FatherControl" runat="server"></div>
<asp:TreeView ID="contractCategory" runat="server"></asp:TreeView>
<div id="divTreeView" runat="server"></div>
</form>
</body>
</html>

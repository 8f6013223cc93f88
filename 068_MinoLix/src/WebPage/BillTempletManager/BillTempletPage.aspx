<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BillTempletManager_BillTempletPage" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="BillTempletGridView" runat="server" />
<asp:TreeView ID="BillTree" runat="server" OnSelectedNodeChanged="BillTree_SelectedNodeChanged" />
<input type="hidden" id="EMHeight" runat="server" />
<input type="hidden" id="FocusTable" runat="server" />
<input type="hidden" id="IfHasDetail" runat="server" />
<input type="hidden" id="UserID" runat="server" />
</form>
</body>
</html>

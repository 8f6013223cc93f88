<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BillTempletManager_ChildTempletViewPage" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="ChildTemplet" runat="server" />
<input type="hidden" id="TempStoreGUID" runat="server" />
</form>
</body>
</html>

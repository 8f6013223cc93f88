<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BillTempletManager_CiteBillTemplet" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="BillTempletGridView" runat="server" />
<input type="text" id="txtFunID" runat="server" />
</form>
</body>
</html>

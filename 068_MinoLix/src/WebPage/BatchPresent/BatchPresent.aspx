<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BatchPresent_BatchPresent" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="WebEMGrid1" runat="server" />
</form>
</body>
</html>

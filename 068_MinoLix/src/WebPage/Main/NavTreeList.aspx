<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Main_NavTreeList" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxTreeView ID="FunTree" runat="server"></dx:ASPxTreeView>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DController_TreeView" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web.ASPxTreeList" TagPrefix="dxtl" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dxtl:ASPxTreeList ID="gridTree" runat="server" />
<div id="treecontent" runat="server"></div>
</form>
</body>
</html>

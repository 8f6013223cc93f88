<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Main_FunNavItem" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxSiteMapDataSource ID="ASPxSiteMapDataSource1" runat="server" />
<dx:ASPxCheckBox ID="cbShowStartingNode" runat="server" />
<dx:ASPxComboBox ID="ddlSiteMapProvider" runat="server" />
<dx:ASPxComboBox ID="ddlStartingNodeUrl" runat="server" />
</form>
</body>
</html>

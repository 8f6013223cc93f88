<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Main_FunNavItem" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxSiteMapDataSource ID="ASPxSiteMapDataSource1" runat="server" />
<asp:CheckBox ID="cbShowStartingNode" runat="server" />
<asp:DropDownList ID="ddlSiteMapProvider" runat="server" />
<asp:DropDownList ID="ddlStartingNodeUrl" runat="server" />
</form>
</body>
</html>

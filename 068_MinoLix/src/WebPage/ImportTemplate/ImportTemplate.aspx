<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ImportTemplate_ImportTemplate" %>
<%@ Register Src="~/WebPage/UserControls/WebEMGrid.ascx" TagPrefix="uc" TagName="WebEMGrid" %>
<%@ Register Src="~/EMSearchPanel.ascx" TagPrefix="uc" TagName="EMSearchPanel" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<uc:WebEMGrid ID="DraftBargainEmgPage1" runat="server" />
<uc:EMSearchPanel ID="EMSearchPanel1" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ImportTemplate_TemplateWord" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxMenu ID="ASPxMenu1" runat="server"></dx:ASPxMenu>
<div id="templateTitle" runat="server"></div>
<asp:TextBox ID="tmpName" runat="server" />
<dx:ASPxGridView ID="grid" runat="server"></dx:ASPxGridView>
<asp:Button ID="selBtn" runat="server" OnClick="selBtn_Click" />
</form>
</body>
</html>

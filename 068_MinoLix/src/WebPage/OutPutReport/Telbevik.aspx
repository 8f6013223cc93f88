<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_OutPutReport_Telbevik" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" OnClick="btnXlsExport_Click" />
<asp:Button ID="Button2" runat="server" OnClick="btnXlsxExport_Click" />
<asp:DropDownList ID="ddlDetailSelect" runat="server" />
<dx:ASPxGridView ID="ASPxGridView1" runat="server"></dx:ASPxGridView>
<dx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="ASPxGridView1" />
</form>
</body>
</html>

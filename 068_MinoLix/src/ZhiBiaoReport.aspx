<%@ Page Language="C#" AutoEventWireup="true" Inherits="ZhiBiaoReport" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btnXlsExport" runat="server" OnClick="btnXlsExport_Click" />
<table id="titleBar" runat="server"><tr><td></td></tr></table>
<div id="masterRecordWrapper" runat="server"></div>
<table id="mainTable" runat="server"><tr><td></td></tr></table>
<dx:ASPxGridView ID="ASPxGridView1" runat="server" />
<dx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="ASPxGridView1" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_AcrossCollect_AcrossCollectExport" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web.ASPxPivotGrid" TagPrefix="dxpg" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dxpg:ASPxPivotGrid ID="ASPxPivotGrid1" runat="server" />
<dxpg:ASPxPivotGridExporter ID="ASPxPivotGridExporter1" runat="server" />
</form>
</body>
</html>

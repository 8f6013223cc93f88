<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_ChartContentByDateSegment" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="GridData" runat="server" />
<select id="sel_ChartType" runat="server"></select>
<select id="sel_Mode" runat="server"></select>
<input type="text" id="txtbegindate" runat="server" />
<input type="text" id="txtenddate" runat="server" />
<input type="text" id="txtFunId" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtSchemaID" runat="server" />
<input type="text" id="txtSchemaTitle" runat="server" />
<input type="text" id="txtSearchField" runat="server" />
<input type="text" id="txtXAxisName" runat="server" />
<input type="text" id="txtYAxisName" runat="server" />
</form>
</body>
</html>

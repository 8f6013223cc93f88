<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_EMChangeClause" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="clauseGrid" runat="server" />
<input type="hidden" id="SearchMode" runat="server" />
<select id="sel_Type" runat="server"></select>
<input type="text" id="txt_SearchVal" runat="server" />
</form>
</body>
</html>

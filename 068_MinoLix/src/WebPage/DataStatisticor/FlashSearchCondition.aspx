<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_FlashSearchCondition" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="ProjectId" runat="server" />
<input type="hidden" id="txtSearchXml" runat="server" />
<asp:TextBox ID="txtSeriesCount" runat="server" />
<div id="div_searchTitle" runat="server"></div>
<div id="div_SearchPanel" runat="server"></div>
</form>
</body>
</html>

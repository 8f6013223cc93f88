<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_ImportHistoryData_MainTableView" %>
<%@ Register Src="~/WebPage/UserControls/WebEMGrid.ascx" TagPrefix="uc" TagName="WebEMGrid" %>
<%@ Register Src="~/EMSearchPanel.ascx" TagPrefix="uc" TagName="EMSearchPanel" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<uc:EMSearchPanel ID="EMSearchPanel1" runat="server" />
<uc:WebEMGrid ID="WebEMGrid1" runat="server" />
<input type="hidden" id="HasSubHidd" runat="server" />
<div id="div_SubGrid" runat="server"></div>
<div id="div_MainGrid" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DController_DC_DetailEMGrid" %>
<%@ Register Src="~/WebPage/UserControls/WebEMGrid.ascx" TagPrefix="uc" TagName="WebEMGrid" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_button" runat="server"></div>
<uc:WebEMGrid ID="EM_DetailGrid" runat="server" />
<input type="text" id="txtFunCode" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtKeyFieldName" runat="server" />
<input type="text" id="txtLanguage" runat="server" />
<input type="text" id="txtUserCode" runat="server" />
<div id="div_contextMenu" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_OperationRemindGridView" %>
<%@ Register Src="~/WebPage/UserControls/WebEMGrid.ascx" TagPrefix="uc" TagName="WebEMGrid" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtKeyField" runat="server" />
<div id="divContextmenu" runat="server"></div>
<input type="hidden" id="hidFunID" runat="server" />
<input type="hidden" id="hidUserID" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<uc:WebEMGrid ID="WebEMGrid1" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlowWatch_MyWorkFlow" %>
<%@ Register Src="~/WebPage/UserControls/WebEMGrid.ascx" TagPrefix="uc" TagName="WebEMGrid" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidCurrentUserID" runat="server" />
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidgridWidth" runat="server" />
<input type="hidden" id="HidgridHeight" runat="server" />
<div id="div_ApproveRecordGrid" runat="server"></div>
<div id="GnNameList" runat="server"></div>
<uc:WebEMGrid ID="FlowInstanceGrid" runat="server" />
</form>
</body>
</html>

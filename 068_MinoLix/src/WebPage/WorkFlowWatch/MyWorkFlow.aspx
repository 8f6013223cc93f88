<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlowWatch_MyWorkFlow" %>
<%@ Register Src="~/UCFormalWebEMGrid.ascx" TagPrefix="uc" TagName="UCFormalWebEMGrid" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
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
<dx:ASPxSplitter ID="ASPxSplitter1" runat="server" />
<uc:UCFormalWebEMGrid ID="FlowInstanceGrid" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow.WorkFlow_WorkFlowConfig_WorkFlowMain" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="MainGrid" runat="server"></dx:ASPxGridView>
<div id="div_FlowStepDetail" runat="server"></div>
<input type="hidden" id="txtHeight" runat="server" />
<input type="hidden" id="txtSearchKey" runat="server" />
<input type="hidden" id="txtSearchType" runat="server" />
<input type="hidden" id="txtSearchValue" runat="server" />
<input type="hidden" id="txtUserID" runat="server" />
<input type="hidden" id="txtWidth" runat="server" />
</form>
</body>
</html>

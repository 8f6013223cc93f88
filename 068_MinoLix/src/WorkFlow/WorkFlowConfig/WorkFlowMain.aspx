<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow.WorkFlow_WorkFlowConfig_WorkFlowMain" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="MainGrid" runat="server"></asp:GridView>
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

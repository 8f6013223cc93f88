<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChooseMutliMember" %>
<%@ Register Src="~/WebPage/UserControl/WorkFlowEMSearchControl.ascx" TagPrefix="uc" TagName="WorkFlowEMSearchControl" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidChooseMode" runat="server" />
<input type="hidden" id="HidGuidAftCondition" runat="server" />
<input type="hidden" id="HidGuidPreCondition" runat="server" />
<input type="hidden" id="HidMainCondition" runat="server" />
<input type="hidden" id="HidSelectMode" runat="server" />
<uc:WorkFlowEMSearchControl ID="EMSPEmployee" runat="server" />
<table><tr><td id="tdgrid" runat="server"></td></tr></table>
</form>
</body>
</html>

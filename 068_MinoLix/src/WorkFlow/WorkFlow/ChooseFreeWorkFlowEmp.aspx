<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlow_ChooseFreeWorkFlowEmp" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidAlertTime" runat="server" />
<input type="hidden" id="HidAppType" runat="server" />
<input type="hidden" id="HidCurrentUserID" runat="server" />
<input type="hidden" id="HidExcludeEmpIDList" runat="server" />
<input type="hidden" id="HidExecEnd" runat="server" />
<input type="hidden" id="HidGuidAftCondition" runat="server" />
<input type="hidden" id="HidGuidPreCondition" runat="server" />
<input type="hidden" id="HidNextAppUser" runat="server" />
<input type="hidden" id="ValueHidd" runat="server" />
<div id="spanlimit" runat="server"></div>
<input type="hidden" id="txtAppEmpIdList" runat="server" />
<input type="hidden" id="txtEmpNameList" runat="server" />
<input type="hidden" id="txtNote" runat="server" />
<input type="hidden" id="txtTimeLimit" runat="server" />
<asp:Button ID="SubmitAppEmp" runat="server" OnClick="SubmitAppEmp_Click" />
</form>
</body>
</html>

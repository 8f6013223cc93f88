<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlow_ApplyAppChange" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidCanApplyChange" runat="server" />
<input type="hidden" id="HidCanChangeUser" runat="server" />
<input type="hidden" id="HidFlowInstanceID" runat="server" />
<input type="hidden" id="HidCurrentApproveUserID" runat="server" />
<input type="hidden" id="HidAppNewUserID" runat="server" />
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidSourceID" runat="server" />
<input type="hidden" id="HidApproveID" runat="server" />
<input type="hidden" id="HidApplyerID" runat="server" />
<input type="hidden" id="HidPreStepUser" runat="server" />
<input type="hidden" id="HidPrinciple" runat="server" />
<input type="hidden" id="HiApprovePositionID" runat="server" />
<input type="text" id="txtUserName" runat="server" />
<select id="DplAppResult" runat="server"></select>
<input type="text" id="OldChangeApproveTime" runat="server" />
<input type="text" id="HidChangeApproveTime" runat="server" />
<input type="text" id="ChangeEditTime" runat="server" />
<input type="text" id="OldUserName" runat="server" />
<div id="btnResult" runat="server"></div>
</form>
</body>
</html>

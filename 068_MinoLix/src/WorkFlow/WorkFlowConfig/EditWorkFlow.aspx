<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlowConfig_EditWorkFlow" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="ChargeManName" runat="server" />
<input type="radio" id="chkCannelrestrain" runat="server" />
<input type="radio" id="chkEasyRestrain" runat="server" />
<input type="radio" id="chkRepress" runat="server" />
<input type="text" id="CMText" runat="server" />
<input type="text" id="DText" runat="server" />
<input type="text" id="EText" runat="server" />
<input type="text" id="FIText" runat="server" />
<input type="text" id="FNText" runat="server" />
<input type="hidden" id="HidOperateType" runat="server" />
<input type="hidden" id="HidRepressContent" runat="server" />
<input type="hidden" id="HIdrestrinType" runat="server" />
<input type="text" id="MaxVText" runat="server" />
<input type="text" id="MinVText" runat="server" />
<input type="text" id="PText" runat="server" />
<input type="text" id="SRCTextarea" runat="server" />
<input type="text" id="VText" runat="server" />
<input type="text" id="WFIDText" runat="server" />
<input type="text" id="WFNIText" runat="server" />
</form>
</body>
</html>

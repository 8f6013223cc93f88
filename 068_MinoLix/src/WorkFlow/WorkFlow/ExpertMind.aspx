<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlow_ExpertMind" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidRemindType" runat="server" />
<input type="hidden" id="KeyValueHidd" runat="server" />
<input type="hidden" id="MindArea" runat="server" />
<input type="hidden" id="txtFileGUID" runat="server" />
<input type="hidden" id="txtFileName" runat="server" />
<input type="hidden" id="txtLimitTime" runat="server" />
<input type="hidden" id="txtMindExplain" runat="server" />
<input type="hidden" id="txtSubTime" runat="server" />
<input type="hidden" id="txtZRR" runat="server" />
<asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
</form>
</body>
</html>

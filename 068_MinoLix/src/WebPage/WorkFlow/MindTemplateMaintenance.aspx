<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlow_MindTemplateMaintenance" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidUesrId" runat="server" />
<input type="hidden" id="hidOperateSign" runat="server" />
<input type="hidden" id="hidMindId" runat="server" />
<input type="hidden" id="txtMindType" runat="server" />
<input type="hidden" id="ValueHidd" runat="server" />
<asp:Button ID="btnSaveMind" runat="server" OnClick="btnSaveMind_Click" />
</form>
</body>
</html>

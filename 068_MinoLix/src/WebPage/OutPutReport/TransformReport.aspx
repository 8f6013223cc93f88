<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_OutPutReport_TransformReport" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidFunID" runat="server" />
<input type="hidden" id="hidSchemaID" runat="server" />
<asp:RadioButtonList ID="rblTemplates" runat="server"></asp:RadioButtonList>
<asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" />
</form>
</body>
</html>

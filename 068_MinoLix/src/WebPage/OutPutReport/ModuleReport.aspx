<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_OutPutReport_ModuleReport" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidFunID" runat="server" />
<input type="hidden" id="hidKeyValue" runat="server" />
<asp:DropDownList ID="rblTemplates" runat="server" />
<asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_SecuritySign_espedit" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server"></asp:GridView>
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="txtAppID" runat="server" />
<input type="hidden" id="txtUserId" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BatchRemove_HandOverIfrGrid" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AllowPaging="true" OnPageIndexChanging="GridView1_PageIndexChanging" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DVindicator_AutoShareConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtUserID" runat="server" />
<asp:TextBox ID="TextBox1" runat="server" />
<asp:TextBox ID="TextBox2" runat="server" />
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DocComPares_WordVersionCompareBill" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="CurrterFilesTxt" runat="server" />
<asp:TextBox ID="FieldIDConTxt" runat="server" />
<asp:TextBox ID="GNIDTxt" runat="server" />
<asp:TextBox ID="SourceIDTxt" runat="server" />
<input type="hidden" id="TxtBoxBillCode" runat="server" />
<asp:Button ID="BtnFind" runat="server" OnClick="BtnFind_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DocComPares_WordVersionCompareLocal" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:FileUpload ID="BtnFileUpload" runat="server" />
<asp:TextBox ID="CurrterFilesTxt" runat="server" />
<asp:TextBox ID="FieldIDConTxt" runat="server" />
<asp:TextBox ID="GNIDTxt" runat="server" />
<asp:TextBox ID="SourceIDTxt" runat="server" />
<asp:Button ID="BtnLocalCompare" runat="server" OnClick="BtnLocalCompare_Click" />
</form>
</body>
</html>

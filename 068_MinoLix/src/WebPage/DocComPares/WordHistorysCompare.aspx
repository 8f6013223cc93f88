<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DocComPares_WordHistorysCompare" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="CurrterFilesTxt" runat="server" />
<asp:TextBox ID="FieldIDConTxt" runat="server" />
<asp:TextBox ID="GNIDTxt" runat="server" />
<asp:TextBox ID="SourceIDTxt" runat="server" />
</form>
</body>
</html>

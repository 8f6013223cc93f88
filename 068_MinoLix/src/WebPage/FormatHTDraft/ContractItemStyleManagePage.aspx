<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_ContractItemStyleManagePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="btnPreBrowse" runat="server"></button>
<button id="Button1" runat="server"></button>
<button id="Button2" runat="server"></button>
<button id="Button9" runat="server"></button>
<div id="div_ItemStyle" runat="server"></div>
</form>
</body>
</html>

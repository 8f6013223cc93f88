<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_ContractSelectionStylePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="Button9" runat="server"></button>
<button id="deleteCmd" runat="server"></button>
<div id="div_StyleGrd" runat="server"></div>
<input type="hidden" id="HidContractItemId" runat="server" />
<input type="hidden" id="HidContractModleId" runat="server" />
<input type="hidden" id="HidOpenType" runat="server" />
</form>
</body>
</html>

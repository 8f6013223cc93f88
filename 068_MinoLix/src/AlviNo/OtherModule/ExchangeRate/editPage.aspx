<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_ExchangeRate_editPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="btnOK" runat="server"></div>
<input type="checkbox" id="chkchecked" runat="server" />
<input type="hidden" id="hidID" runat="server" />
<select id="selCategory" runat="server"></select>
<input type="text" id="txtCalendar" runat="server" />
<input type="text" id="txtRate" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_On_LineEmployee_On_LineEmployee" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="unLineCmd" runat="server"></div>
<div id="Div_OnLineEmp" runat="server"></div>
<input type="hidden" id="OnlineLanguage" runat="server" />
</form>
</body>
</html>

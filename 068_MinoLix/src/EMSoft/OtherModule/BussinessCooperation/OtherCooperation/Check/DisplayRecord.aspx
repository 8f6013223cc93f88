<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_BussinessCooperation_OtherCooperation_Check_DisplayRecord" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_function_" runat="server"></div>
<div id="divButton" runat="server"></div>
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidSourceID" runat="server" />
</form>
</body>
</html>

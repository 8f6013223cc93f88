<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_BussinessCooperateion_Assistance_EditAssistancePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="AssType" runat="server"></select>
</form>
</body>
</html>

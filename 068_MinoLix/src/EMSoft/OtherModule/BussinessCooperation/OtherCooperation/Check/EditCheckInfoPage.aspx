<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_BussinessCooperation_OtherCooperation_Check_EditCheckInfoPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

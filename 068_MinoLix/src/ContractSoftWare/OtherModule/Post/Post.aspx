<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_Post_Post" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

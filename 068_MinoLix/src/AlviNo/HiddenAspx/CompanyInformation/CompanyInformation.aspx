<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_HiddenAspx_CompanyInformation_CompanyInformation" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

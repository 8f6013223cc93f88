<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DVindication_OfficeSignBtn" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_signBtnList" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AboutSoftPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_email" runat="server"></div>
<div id="div_phone" runat="server"></div>
<div id="div_Soft" runat="server"></div>
<div id="div_Title" runat="server"></div>
<div id="div_www" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Main_FunMenuList" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtgroupID" runat="server" />
<input type="hidden" id="txtWidth" runat="server" />
<input type="hidden" id="txtHeight" runat="server" />
<div id="div_funMenuList" runat="server"></div>
</form>
</body>
</html>

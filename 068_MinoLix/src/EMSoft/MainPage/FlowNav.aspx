<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_MainPage_FlowNav" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="tabMainBox" runat="server"></div>
<div id="tabsContent" runat="server"></div>
<div id="tabsTitle" runat="server"></div>
<input type="hidden" id="txtAppID" runat="server" />
</form>
</body>
</html>

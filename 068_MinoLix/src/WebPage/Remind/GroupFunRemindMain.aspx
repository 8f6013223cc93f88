<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_GroupFunRemindMain" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtAppID" runat="server" />
<div id="tabsContent" runat="server"></div>
<div id="tabMainBox" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_OperationRemindGridView" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtKeyField" runat="server" />
<div id="divContextmenu" runat="server"></div>
<input type="hidden" id="hidFunID" runat="server" />
<input type="hidden" id="hidUserID" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
</form>
</body>
</html>

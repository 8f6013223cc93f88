<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_SysOperationRemind" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtAppID" runat="server" />
<input type="hidden" id="txtSessionId" runat="server" />
<div id="div_tabs" runat="server"></div>
</form>
</body>
</html>

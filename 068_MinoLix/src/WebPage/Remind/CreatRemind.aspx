<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_CreatRemind" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidFunCode" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidKeyFieldValue" runat="server" />
<input type="hidden" id="hidUserId" runat="server" />
</form>
</body>
</html>

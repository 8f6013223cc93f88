<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlow_ExpressMind" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="ValueHidd" runat="server" />
<div id="divMind" runat="server"></div>
<input type="button" id="serverBtnOK" runat="server" />
<input type="button" id="btnOK" runat="server" onserverclick="btnOK_ServerClick" />
</form>
</body>
</html>

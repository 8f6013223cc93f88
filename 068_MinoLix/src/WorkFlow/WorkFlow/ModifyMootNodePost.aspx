<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlow_ModifyMootNodePost" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidSourceid" runat="server" />
<input type="hidden" id="HidFsid" runat="server" />
<input type="hidden" id="HidWfid" runat="server" />
</form>
</body>
</html>

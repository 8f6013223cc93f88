<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlowHistory" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="GNIDHid" runat="server" />
<input type="hidden" id="SourceIDHid" runat="server" />
</form>
</body>
</html>

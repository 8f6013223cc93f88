<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlow_AddAppMootNode" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidPrinpleID" runat="server" />
<input type="hidden" id="HidSourceID" runat="server" />
<input type="hidden" id="HidUserID" runat="server" />
<input type="hidden" id="HidWfid" runat="server" />
<div id="div_scrollApp" runat="server"></div>
<div id="div_scrollMoot" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_Configure_ConfigAddFieldSetControlToDataVindicator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="AddGroupEMGridDiv" runat="server"></div>
<input type="hidden" id="HidGridHeight" runat="server" />
<input type="hidden" id="HidGridWidth" runat="server" />
</form>
</body>
</html>

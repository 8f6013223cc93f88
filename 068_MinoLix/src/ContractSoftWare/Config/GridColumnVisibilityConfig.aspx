<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_Config_GridColumnVisibilityConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="OpenState" runat="server" />
<input type="hidden" id="PageType" runat="server" />
<input type="hidden" id="MainorDetail" runat="server" />
<input type="hidden" id="HidDetailGUID" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="LabGridBindField" runat="server" />
<asp:Label ID="LabGridShowField" runat="server" />
<input type="hidden" id="GridKey" runat="server" />
</form>
</body>
</html>

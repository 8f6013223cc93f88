<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_Config_GridCalculateConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="tdTitle" runat="server"></div>
<div id="DivContent" runat="server"></div>
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="HidConfigState" runat="server" />
</form>
</body>
</html>

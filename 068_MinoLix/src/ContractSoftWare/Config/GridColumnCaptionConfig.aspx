<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_Config_GridColumnCaptionConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="cmdAllChecked" runat="server"></div>
<div id="cmdAllClear" runat="server"></div>
<div id="ConfigTabContent" runat="server"></div>
<input type="hidden" id="HidGUID" runat="server" />
<table><tr><td id="tdConfigViewFieldTitle" runat="server"></td></tr></table>
<input type="text" id="txtIsDetail" runat="server" />
<input type="text" id="txtIsVindicator" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_Config_AddFlowFunctionList" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_EMWebNavGrid" runat="server"></div>
<table><tr><td id="td_AddFCaption" runat="server"></td></tr></table>
<table><tr><td id="td_AddPCaption" runat="server"></td></tr></table>
<table><tr><td id="td_DelCaption" runat="server"></td></tr></table>
<table><tr><td id="td_EditCaption" runat="server"></td></tr></table>
</form>
</body>
</html>

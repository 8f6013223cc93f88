<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_RelationshipConfig_RelationshipConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="addCmd" runat="server"></div>
<div id="deleteCmd" runat="server"></div>
<div id="sortCmdSpa" runat="server"></div>
<div id="sortCmd" runat="server"></div>
<div id="sort1CmdSpa" runat="server"></div>
<div id="sort1Cmd" runat="server"></div>
<div id="cfglinktitle" runat="server"></div>
<div id="div_function_" runat="server"></div>
</form>
</body>
</html>

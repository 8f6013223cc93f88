<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_Config_MainModuleDataVindicatePageConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<table id="FormInputPropTbl" runat="server"></table>
<table id="DispPropTbl" runat="server"></table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_Config_AddFunList" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="button" id="cmdAddData" runat="server" onserverclick="cmdAddData_ServerClick" />
<select id="sel_FunCode" runat="server"></select>
<select id="sel_Page" runat="server"></select>
<select id="sel_Photo" runat="server"></select>
<table><tr id="trFun" runat="server"><td></td></tr></table>
<input type="text" id="txtImgUrl" runat="server" />
</form>
</body>
</html>

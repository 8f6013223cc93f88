<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare.BizRevert.WebPage_BizRevert_BizRevertPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_RevertData" runat="server"></div>
<input type="hidden" id="txtFunId" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtSourceId" runat="server" />
<input type="hidden" id="txtUserId" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_DataController_GuanLianGongNong_NewRelation" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="OpenType" runat="server" />
<div id="div_Main" runat="server"></div>
</form>
</body>
</html>

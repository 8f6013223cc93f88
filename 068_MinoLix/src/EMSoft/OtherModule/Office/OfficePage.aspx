<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_Office_OfficePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="ddl_SignList" runat="server" />
<div id="divSecSign" runat="server"></div>
<div id="cmdAddData" runat="server"></div>
<div id="cmd_AddTiaoKuan" runat="server"></div>
</form>
</body>
</html>

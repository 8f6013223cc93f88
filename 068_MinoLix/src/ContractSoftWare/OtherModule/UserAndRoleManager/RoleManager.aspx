<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_UserAndRoleManager_RoleManager" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_RoleListArea" runat="server"></div>
<dx:ASPxGridView ID="RoleGrid" runat="server"></dx:ASPxGridView>
</form>
</body>
</html>

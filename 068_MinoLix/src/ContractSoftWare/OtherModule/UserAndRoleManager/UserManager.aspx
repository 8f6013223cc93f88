<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_UserAndRoleManager_UserManager" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="ConfigFeildPeopdomBtn" runat="server"></div>
<input type="hidden" id="GuidHidd" runat="server" />
<dx:ASPxGridView ID="UserList" runat="server" OnCustomCallback="UserList_CustomCallback"></dx:ASPxGridView>
</form>
</body>
</html>

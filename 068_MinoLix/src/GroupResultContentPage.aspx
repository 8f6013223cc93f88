<%@ Page Language="C#" AutoEventWireup="true" Inherits="GroupResultContentPage" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtUserId" runat="server" />
<input type="hidden" id="hidSchemaID" runat="server" />
<input type="hidden" id="txtFuncCode" runat="server" />
<dx:ASPxGridView ID="ASPxGridView1" runat="server" OnCustomCallback="GroupResultGridView_CustomCallback"></dx:ASPxGridView>
<input type="hidden" id="txtResultGUID" runat="server" />
<input type="hidden" id="txtResultCount" runat="server" />
</form>
</body>
</html>

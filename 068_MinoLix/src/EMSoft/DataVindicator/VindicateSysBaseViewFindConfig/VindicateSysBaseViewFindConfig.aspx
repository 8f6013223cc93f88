<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_DataVindicator_VindicateSysBaseViewFindConfig_VindicateSysBaseViewFindConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="UpViewEMGrid" runat="server"></div>
<asp:TreeView ID="ViewTreeView" runat="server"></asp:TreeView>
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtKeyGNID" runat="server" />
<input type="hidden" id="txtKeyName" runat="server" />
<input type="hidden" id="txtKeyOldGNID" runat="server" />
</form>
</body>
</html>

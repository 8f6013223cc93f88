<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_popedom_IndividualityConfiguration_Default" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="CountOfLeaveMes" runat="server" />
<input type="text" id="WorkAwokeCyc" runat="server" />
<asp:DropDownList ID="drp_DetailGridEditMode" runat="server">
<asp:ListItem Value="" />
<asp:ListItem Value="FormEdit" />
<asp:ListItem Value="RowEdit" />
</asp:DropDownList>
<asp:CheckBox ID="ShowSaveAdd" runat="server" />
<asp:CheckBox ID="ShowSaveClose" runat="server" />
<asp:CheckBox ID="DefaultOpenLink" runat="server" />
<asp:CheckBox ID="defaultOpenSearchTree" runat="server" />
<button id="enter" runat="server" onserverclick="SaveConfig"></button>
</form>
</body>
</html>

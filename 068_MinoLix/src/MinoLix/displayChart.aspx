<%@ Page Language="C#" AutoEventWireup="true" Inherits="MinoLix_displayChart" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="Button1" runat="server" OnClick="Button1_Click"></div>
<asp:DropDownList ID="chartType" runat="server" />
<input type="hidden" id="GUIDHidd" runat="server" />
</form>
</body>
</html>

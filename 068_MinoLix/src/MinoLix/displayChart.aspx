<%@ Page Language="C#" AutoEventWireup="true" Inherits="MinoLix_displayChart" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="Button1" runat="server" OnClick="Button1_Click"></div>
<select id="chartType" runat="server"></select>
<input type="hidden" id="GUIDHidd" runat="server" />
<select id="XAxis" runat="server"></select>
<select id="YAxis" runat="server"></select>
</form>
</body>
</html>

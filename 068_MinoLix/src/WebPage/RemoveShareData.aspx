<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_RemoveShareData" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidDetailGUID" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="LabGridBindField" runat="server" />
<div id="dvbtnremove" runat="server"></div>
<asp:Label ID="LabGridShowField" runat="server" />
</form>
<select><%= optionHtml %></select>
</body>
</html>

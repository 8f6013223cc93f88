<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdvOrderConditionVindPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="FieldNameSelect" runat="server"></select>
<input type="hidden" id="OpenType" runat="server" />
<asp:DropDownList ID="OrderTypeSelect" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_AdvSearchAndGroup_ProjectEMSort" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="sel_projectItem" runat="server"></select>
<input type="text" id="txtTabName" runat="server" />
</form>
</body>
</html>

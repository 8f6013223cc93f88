<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkSupply_WorkDetail" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_FatherControl" runat="server"></div>
<div id="div_detail" runat="server"></div>
<input type="hidden" id="guid" runat="server" />
<input type="hidden" id="viewType" runat="server" />
<input type="hidden" id="zrPerson" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_LayOutCellItemPart" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_FatherControl" runat="server"></div>
</form>
</body>
</html>

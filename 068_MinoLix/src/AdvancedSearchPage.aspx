<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdvancedSearchPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_ConditionGrid" runat="server"></div>
<div id="div_OrderGrid" runat="server"></div>
<input type="hidden" id="hidHeight" runat="server" />
<input type="hidden" id="hidWidth" runat="server" />
<input type="text" id="txtFunCode" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtUserId" runat="server" />
</form>
</body>
</html>

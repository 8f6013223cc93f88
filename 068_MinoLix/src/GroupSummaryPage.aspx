<%@ Page Language="C#" AutoEventWireup="true" Inherits="GroupSummaryPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtUserId" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="hidWidth" runat="server" />
<input type="hidden" id="hidHeight" runat="server" />
<input type="hidden" id="hidSchemaID" runat="server" />
<div id="strong2" runat="server"></div>
<div id="DivGroupGrid" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="MultiCitedDataGridViewPage" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtKeyFieldName" runat="server" />
<input type="hidden" id="txtsourceFunCode" runat="server" />
<input type="hidden" id="hidStoreKeyGUID" runat="server" />
<asp:TextBox ID="txtHeight" runat="server" />
<asp:TextBox ID="txtWidth" runat="server" />
<div id="divCitedDataEMGrid" runat="server"></div>
</form>
</body>
</html>

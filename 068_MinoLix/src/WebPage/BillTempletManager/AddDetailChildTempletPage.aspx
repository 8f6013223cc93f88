<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BillTempletManager_AddDetailChildTempletPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="DetailIndex" runat="server" />
<input type="hidden" id="HidAppGuid" runat="server" />
<input type="hidden" id="tablename" runat="server" />
<input type="hidden" id="ThisType" runat="server" />
<input type="text" id="txtGUID" runat="server" />
</form>
<div><%= ChildTableControl %></div>
</body>
</html>

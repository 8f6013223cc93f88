<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_UserAndRoleManager_EditFiledAttributePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidDeatilGUID" runat="server" />
<input type="hidden" id="HidFunID" runat="server" />
<input type="hidden" id="HidOperationField" runat="server" />
<input type="hidden" id="HidPostID" runat="server" />
<input type="hidden" id="HidSearchType" runat="server" />
<div id="MainDiv" runat="server"></div>
</form>
</body>
</html>

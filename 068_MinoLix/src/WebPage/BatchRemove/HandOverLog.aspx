<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BatchRemove_HandOverLog" %>
<%@ Register Src="~/UCFormalWebEMGrid.ascx" TagPrefix="uc" TagName="UCFormalWebEMGrid" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="hidGridGuid" runat="server" />
<uc:UCFormalWebEMGrid ID="FormalWebEMGrid1" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DController_ExecSingleSearchAndMoreSearch" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_MoreSearch" runat="server"></div>
<div id="SearchTr" runat="server"></div>
<div id="SingleSearch" runat="server"></div>
<table><tr id="TrSingleSearch" runat="server"><td></td></tr></table>
<input type="text" id="txtFunCode" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtSearchHeight" runat="server" />
<input type="text" id="txtSearchMode" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="SortRelationshipPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_sortRelationConfig" runat="server"></div>
<input type="hidden" id="funID" runat="server" />
<input type="hidden" id="hidMainPageRelationshipMode" runat="server" />
<input type="hidden" id="hidrelationOperator" runat="server" />
<asp:DropDownList ID="sLstBoxRelationModelList" runat="server"></asp:DropDownList>
</form>
</body>
</html>

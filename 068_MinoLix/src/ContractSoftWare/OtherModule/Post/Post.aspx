<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_OtherModule_Post_Post" %>
<%@ Register Src="~/UCFormalWebEMGrid.ascx" TagPrefix="uc" TagName="UCFormalWebEMGrid" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:UCFormalWebEMGrid ID="PostEMGrid" runat="server" />
<div id="div_PostDataArea" runat="server"></div>
<input type="hidden" id="PostOldGuid" runat="server" />
</form>
</body>
</html>

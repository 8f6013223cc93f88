<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ConfigFunctionModuleDefaultField_DetailConfig" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxListBox ID="ASPxLbxInvisibleField" runat="server"></dx:ASPxListBox>
<dx:ASPxListBox ID="ASPxLbxVisibleField" runat="server"></dx:ASPxListBox>
<input type="hidden" id="GridKey" runat="server" />
<input type="hidden" id="HidFunCode" runat="server" />
<input type="hidden" id="Status" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
</form>
</body>
</html>

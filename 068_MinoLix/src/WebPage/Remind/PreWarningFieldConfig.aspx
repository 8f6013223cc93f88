<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_PreWarningFieldConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="HidFunCode" runat="server" />
<input type="hidden" id="HidUserID" runat="server" />
<input type="hidden" id="GridKey" runat="server" />
<input type="hidden" id="Status" runat="server" />
<asp:DropDownList ID="ASPxLbxVisibleField" runat="server" />
<asp:DropDownList ID="ASPxLbxInvisibleField" runat="server" />
</form>
</body>
</html>

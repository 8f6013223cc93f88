<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_GlobalConfiguration_GlobalConfigurationOperator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:CheckBox ID="chbAutoprincipal" runat="server" />
<asp:CheckBox ID="chbRecordPageAccessLog" runat="server" />
<div id="TrPrintPost" runat="server"></div>
</form>
</body>
</html>

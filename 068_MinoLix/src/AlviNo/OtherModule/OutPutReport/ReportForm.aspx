<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_OutPutReport_ReportForm" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

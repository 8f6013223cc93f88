<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_OutPutReport_OutPutReportOperator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtKeyFieldName" runat="server" />
<asp:Label ID="lab_Title" runat="server" />
<select id="sel_OutFileType" runat="server"></select>
<div id="div_gridPanel" runat="server"></div>
</form>
</body>
</html>

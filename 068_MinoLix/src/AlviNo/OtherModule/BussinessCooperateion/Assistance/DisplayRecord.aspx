<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_BussinessCooperateion_Assistance_DisplayRecord" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_FatherControl" runat="server"></div>
<div id="divButton" runat="server"></div>
<input type="hidden" id="hidcurrentuser" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidSourceID" runat="server" />
<input type="hidden" id="hidUserCompanyCode" runat="server" />
<input type="hidden" id="hidZRR" runat="server" />
<input type="text" id="txtLanguage" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_SystemEnterLog_SystemEnterLogOperator" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidLanguage" runat="server" />
<input type="hidden" id="vtabsindex" runat="server" />
<input type="hidden" id="hidoldguid" runat="server" />
<input type="hidden" id="txtcurrentweekend" runat="server" />
<input type="hidden" id="txtcurrentmonthend" runat="server" />
<input type="hidden" id="txtcurrentweekbegin" runat="server" />
<input type="hidden" id="txtcurrentmonthbegin" runat="server" />
<input type="hidden" id="txtdateend" runat="server" />
<input type="hidden" id="txtdatebegin" runat="server" />
<input type="hidden" id="txtpreWeekend" runat="server" />
<input type="hidden" id="txtPreMonthend" runat="server" />
<input type="hidden" id="txtpreWeekbegin" runat="server" />
<input type="hidden" id="txtPreMonthbegin" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_SysRemind_RemindInfo_SynthesisRemindInfo" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtLanguage" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<table><tr id="trSpace" runat="server"><td></td></tr></table>
</form>
</body>
</html>

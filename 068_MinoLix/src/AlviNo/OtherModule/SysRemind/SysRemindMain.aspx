<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_SysRemind_SysRemindMain" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hiddHeight" runat="server" />
<input type="hidden" id="hiddWidth" runat="server" />
<div id="lab_FENNEDEXReport" runat="server"></div>
<div id="rdoFENNEDEXReport" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_ImportDocument_ImportDoc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="file" id="File1" runat="server" />
<input type="hidden" id="txtURL" runat="server" />
<button id="Button1" runat="server"></button>
<button id="cmdSaveClick" runat="server" onserverclick="cmdSaveClick_ServerClick"></button>
<button id="cmdClosePage" runat="server"></button>
</form>
</body>
</html>

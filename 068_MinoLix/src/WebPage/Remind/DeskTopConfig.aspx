<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_DeskTopConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidUserID" runat="server" />
<select id="selCandidateWgt" runat="server"></select>
<select id="selUsingWgt" runat="server"></select>
</form>
</body>
</html>

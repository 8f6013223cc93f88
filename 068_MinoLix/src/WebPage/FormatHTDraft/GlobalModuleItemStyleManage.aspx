<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_GlobalModuleItemStyleManage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidModuleId" runat="server" />
<button id="btnValidStyle" runat="server"></button>
<button id="btnPreBrowse" runat="server"></button>
<button id="Button2" runat="server"></button>
<button id="btnClose" runat="server"></button>
<div id="div_GlobalModuleStyle" runat="server"></div>
</form>
</body>
</html>

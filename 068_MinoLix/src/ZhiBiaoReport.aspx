<%@ Page Language="C#" AutoEventWireup="true" Inherits="ZhiBiaoReport" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btnXlsExport" runat="server" OnClick="btnXlsExport_Click" />
<table id="titleBar" runat="server"><tr><td></td></tr></table>
<div id="masterRecordWrapper" runat="server"></div>
<table id="mainTable" runat="server"><tr><td></td></tr></table>
</form>
</body>
</html>

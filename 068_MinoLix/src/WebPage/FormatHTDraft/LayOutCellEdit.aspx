<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_LayOutCellEdit" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="inputRowspan" runat="server" />
<input type="text" id="inputCellspan" runat="server" />
<table><tr id="trRows_ColsSet" runat="server"><td></td></tr></table>
<input type="text" id="txtColumnWidth" runat="server" />
<table><tr id="trColumn" runat="server"><td></td></tr></table>
<input type="text" id="txtRowHeight" runat="server" />
<table><tr id="trRow" runat="server"><td></td></tr></table>
<select id="FontAlign" runat="server"></select>
<select id="FontVAlign" runat="server"></select>
<input type="text" id="fontSize" runat="server" />
<select id="fontName" runat="server"></select>
<input type="checkbox" id="fontBold" runat="server" />
<input type="checkbox" id="chkTop" runat="server" />
<input type="checkbox" id="chkBottom" runat="server" />
<input type="checkbox" id="chkLeft" runat="server" />
<input type="checkbox" id="chkRight" runat="server" />
</form>
</body>
</html>

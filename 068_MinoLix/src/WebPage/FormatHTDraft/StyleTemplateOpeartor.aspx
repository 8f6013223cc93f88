<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_StyleTemplateOpeartor" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hideditType" runat="server" />
<input type="hidden" id="hidStyleID" runat="server" />
<select id="itemDuty" runat="server"></select>
<select id="fontSize" runat="server"></select>
<select id="fontColor" runat="server"></select>
<select id="fontName" runat="server"></select>
<select id="TextAlign" runat="server"></select>
<input type="text" id="ItemLeftIndent" runat="server" />
<input type="text" id="ItemRightIndent" runat="server" />
<select id="SpecialStyle" runat="server"></select>
<input type="text" id="SpecialIndent" runat="server" />
<input type="checkbox" id="fontBold" runat="server" />
<input type="checkbox" id="fontUnderLine" runat="server" />
</form>
</body>
</html>

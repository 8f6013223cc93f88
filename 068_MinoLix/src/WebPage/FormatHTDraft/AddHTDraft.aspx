<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_AddHTDraft" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="category" runat="server"></select>
<input type="hidden" id="DivStat" runat="server" />
<input type="hidden" id="hidModuleUsingFunID" runat="server" />
<input type="hidden" id="ModuleUsingFunName" runat="server" />
<input type="hidden" id="remarks" runat="server" />
<select id="selOrientation" runat="server"></select>
<select id="selPaperSize" runat="server"></select>
<input type="text" id="txtBottom" runat="server" />
<input type="text" id="txtFooter" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtHeader" runat="server" />
<input type="text" id="txtHeight" runat="server" />
<input type="text" id="txtLeft" runat="server" />
<input type="text" id="txtRight" runat="server" />
<input type="text" id="txtTop" runat="server" />
<input type="text" id="txtWidth" runat="server" />
</form>
</body>
</html>

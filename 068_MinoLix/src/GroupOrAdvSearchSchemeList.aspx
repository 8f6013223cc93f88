<%@ Page Language="C#" AutoEventWireup="true" Inherits="GroupOrAdvSearchSchemeList" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divDescription" runat="server"></div>
<div id="div_SchemaNameLab" runat="server"></div>
<div id="div_PulicCodeLab" runat="server"></div>
<div id="div_SchemaDetailLab" runat="server"></div>
<div id="DivGrid" runat="server"></div>
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtTabname" runat="server" />
<input type="hidden" id="txtCurrentCode" runat="server" />
<input type="hidden" id="SchemeDescription" runat="server" />
<asp:CheckBox ID="OpenMark" runat="server" />
<asp:CheckBox ID="chkcommonUse" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_DataController_AcrossCollect_AcrossCollectProjectList" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="checkbox" id="chkcommonMark" runat="server" />
<textarea id="Description" runat="server"></textarea>
<div id="div1" runat="server"></div>
<div id="div_PulicCodeLab" runat="server"></div>
<div id="div_SchemaDetailLab" runat="server"></div>
<div id="div_SchemaNameLab" runat="server"></div>
<div id="divDescription" runat="server"></div>
<div id="DivGrid" runat="server"></div>
<input type="checkbox" id="OpenMark" runat="server" />
<input type="hidden" id="OpenType" runat="server" />
<textarea id="SchemeDescription" runat="server"></textarea>
<input type="text" id="SchemeName" runat="server" />
<input type="hidden" id="txtCurrentCode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="GuidancePostil" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtZRR" runat="server" />
<input type="hidden" id="txtFileChanged" runat="server" />
<asp:CheckBox ID="chkbox_IsOpen" runat="server" />
<input type="hidden" id="areaPostil" runat="server" />
<input type="hidden" id="txtFileGUID" runat="server" />
<input type="hidden" id="txtFileName" runat="server" />
</form>
</body>
</html>

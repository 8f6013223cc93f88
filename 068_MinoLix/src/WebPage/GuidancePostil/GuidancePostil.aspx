<%@ Page Language="C#" AutoEventWireup="true" Inherits="GuidancePostil" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="txtZRR" runat="server" />
<input type="hidden" id="txtFileChanged" runat="server" />
<input type="hidden" id="HidIsEdit" runat="server" />
<asp:CheckBox ID="chkbox_IsOpen" runat="server" />
<input type="hidden" id="areaPostil" runat="server" />
<input type="hidden" id="txtFileGUID" runat="server" />
<input type="hidden" id="txtFileName" runat="server" />
<input type="hidden" id="HidPostilID" runat="server" />
<asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" />
</form>
</body>
</html>

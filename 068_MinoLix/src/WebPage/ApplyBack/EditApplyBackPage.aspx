<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_ApplyBack_EditApplyBackPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidApplyBackID" runat="server" />
<input type="hidden" id="HidFKManID" runat="server" />
<input type="hidden" id="HidFromWhere" runat="server" />
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidPrincipalID" runat="server" />
<input type="hidden" id="HidSourceID" runat="server" />
<input type="hidden" id="HidsubMitTextName" runat="server" />
<input type="text" id="txtApplyTarget" runat="server" />
<input type="text" id="txtLimitTime" runat="server" />
<input type="text" id="txtZRR" runat="server" />
</form>
</body>
</html>

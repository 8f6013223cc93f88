<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlow_ChooseSimilarWF" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divDetail" runat="server"></div>
<div id="divList" runat="server"></div>
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidOldWFID" runat="server" />
<input type="hidden" id="HidPrincipalID" runat="server" />
<input type="hidden" id="HidSourceID" runat="server" />
<input type="hidden" id="HidUserID" runat="server" />
</form>
</body>
</html>

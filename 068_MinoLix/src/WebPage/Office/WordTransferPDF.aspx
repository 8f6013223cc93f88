<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Office_WordTransferPDF" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divtitle" runat="server"></div>
<input type="hidden" id="hiddFunId" runat="server" />
<input type="hidden" id="hiddPdfType" runat="server" />
<input type="hidden" id="hiddTryTime" runat="server" />
<input type="hidden" id="hiddUserId" runat="server" />
<input type="hidden" id="hiddkeyFieldValue" runat="server" />
</form>
<iframe src="<%= URL %>"></iframe>
</body>
</html>

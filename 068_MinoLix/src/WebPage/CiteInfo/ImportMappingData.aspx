<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_CiteInfo_ImportMappingData" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="funlist" runat="server"></div>
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidSponsorGNID" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_OfficePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidGNID" runat="server" />
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidImgFieldName" runat="server" />
<input type="hidden" id="HidKeyVal" runat="server" />
<input type="hidden" id="hidOpenMode" runat="server" />
<input type="hidden" id="hidIsOnlyBrowse" runat="server" />
<input type="hidden" id="hidTemplateId" runat="server" />
<input type="hidden" id="hidSourceId" runat="server" />
<input type="hidden" id="hidHeight" runat="server" />
<input type="hidden" id="txtUserID" runat="server" />
<input type="hidden" id="hidWidth" runat="server" />
<asp:Label ID="lblFillFreeTitle" runat="server" />
<div id="Div2" runat="server"></div>
<div id="Div1" runat="server"></div>
<input type="button" id="btnFreeBMSubmit" runat="server" />
<div id="div_freeBM" runat="server"></div>
</form>
</body>
</html>

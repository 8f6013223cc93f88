<%@ Page Language="C#" AutoEventWireup="true" Inherits="BookmarkOfficePage4IxreTra" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="button" id="btnFreeBMSubmit" runat="server" />
<div id="Div1" runat="server"></div>
<div id="Div2" runat="server"></div>
<div id="div_freeBM" runat="server"></div>
<input type="hidden" id="hidGNID" runat="server" />
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="hidHeight" runat="server" />
<input type="hidden" id="HidImgFieldName" runat="server" />
<input type="hidden" id="HidKeyVal" runat="server" />
<input type="hidden" id="hidOpenMode" runat="server" />
<input type="hidden" id="hidSourceId" runat="server" />
<input type="hidden" id="hidTemplateId" runat="server" />
<asp:Label ID="lblFillFreeTitle" runat="server" />
<input type="hidden" id="txtUserID" runat="server" />
</form>
</body>
</html>

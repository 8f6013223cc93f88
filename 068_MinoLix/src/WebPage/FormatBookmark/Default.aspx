<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_Default" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="btDelete" runat="server"></button>
<button id="btnBrowser" runat="server"></button>
<button id="btnBrowseWord" runat="server"></button>
<button id="btnChoose" runat="server"></button>
<button id="cmd_Save" runat="server"></button>
<input type="hidden" id="draftID" runat="server" />
<asp:Label ID="lblBrowseD" runat="server" />
<asp:Label ID="lblBrowseT" runat="server" />
<asp:Label ID="lblChooseT" runat="server" />
<asp:Label ID="lblClearT" runat="server" />
<asp:Label ID="lblClose" runat="server" />
<asp:Label ID="lblCreate" runat="server" />
<input type="hidden" id="txtFunId" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtImgFieldName" runat="server" />
<input type="hidden" id="txtOpenType" runat="server" />
<input type="hidden" id="txtSourceID" runat="server" />
<input type="hidden" id="UserID" runat="server" />
</form>
</body>
</html>

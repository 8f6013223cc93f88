<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatHTDraft_DraftIndex" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="btDelete" runat="server"></button>
<button id="btn_SaveDoc" runat="server"></button>
<button id="btn_SavePDF" runat="server"></button>
<button id="btnBrowsePDF" runat="server"></button>
<button id="btnBrowser" runat="server"></button>
<button id="btnBrowseWord" runat="server"></button>
<button id="btnChoose" runat="server"></button>
<button id="btnEdit" runat="server"></button>
<input type="hidden" id="draftID" runat="server" />
<input type="hidden" id="HidGNID" runat="server" />
<input type="hidden" id="HidSaveFiled" runat="server" />
<input type="hidden" id="HidSaveNameFile" runat="server" />
<input type="hidden" id="HidSaveNameRule" runat="server" />
</form>
</body>
</html>

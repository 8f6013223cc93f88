<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_TemplateDesign" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtTemplateID" runat="server" />
<input type="hidden" id="txtOpentype" runat="server" />
<input type="hidden" id="hidLanguage" runat="server" />
<asp:Label ID="lblDesign" runat="server" />
<input type="button" id="btnEditMark" runat="server" />
<input type="button" id="btnSaveMark" runat="server" />
<input type="button" id="btnClose" runat="server" />
<div id="editTitle" runat="server"></div>
<asp:Label ID="lblType" runat="server" />
<select id="selSignType" runat="server"></select>
<div id="spanSelSource" runat="server"></div>
<asp:Label ID="lblCountType" runat="server" />
<select id="selCountType" runat="server"></select>
<asp:Label ID="lblRowIndex" runat="server" />
<asp:Label ID="lblBmName" runat="server" />
<asp:Label ID="lblFormat" runat="server" />
<select id="selFormatType" runat="server"></select>
<input type="button" id="btnAddBM" runat="server" />
<input type="button" id="btnUpdateBM" runat="server" />
<input type="button" id="btnCancel" runat="server" />
<asp:Label ID="lblBmList" runat="server" />
<input type="button" id="Button3" runat="server" />
<input type="button" id="Button2" runat="server" />
<input type="button" id="Button6" runat="server" />
<input type="button" id="Button1" runat="server" />
<asp:Label ID="lblselSource" runat="server" />
<div id="spanHideTree" runat="server"></div>
</form>
</body>
</html>

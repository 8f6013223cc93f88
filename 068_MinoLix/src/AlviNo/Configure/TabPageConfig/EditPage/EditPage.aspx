<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_Configure_TabPageConfig_EditPage_EditPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="cmdConfirm" runat="server"></button>
<input type="hidden" id="KeyFieldVal" runat="server" />
<select id="selType" runat="server"></select>
<input type="text" id="txtChinese" runat="server" />
<input type="text" id="txtEnglish" runat="server" />
<input type="text" id="txtFanTi" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtLanguage" runat="server" />
<input type="hidden" id="txtOpenMode" runat="server" />
<input type="text" id="txtOrder" runat="server" />
</form>
</body>
</html>

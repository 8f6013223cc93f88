<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_ConfigButtonDisplayTitle_ButtonTitleDisplay" %>
<%@ Register Src="~/WebPage/UserControls/WebEMGrid.ascx" TagPrefix="uc" TagName="WebEMGrid" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:WebEMGrid ID="WebEMGrid1" runat="server" />
</form>
</body>
</html>

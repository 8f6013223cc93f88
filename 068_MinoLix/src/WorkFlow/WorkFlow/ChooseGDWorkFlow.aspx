<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChooseGDWorkFlow" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="ChooseWorkFlow" runat="server" OnClick="ChooseWorkFlow_Click" />
<div id="divDetail" runat="server"></div>
<div id="divList" runat="server"></div>
<input type="hidden" id="HidAppPerson" runat="server" />
<input type="hidden" id="HidAppPost" runat="server" />
<input type="hidden" id="HidAutoSubmitApp" runat="server" />
<input type="hidden" id="HidEmpInfo" runat="server" />
<input type="hidden" id="HidFirstUserID" runat="server" />
<input type="hidden" id="HidGnid" runat="server" />
<input type="hidden" id="HidKeyValue" runat="server" />
<input type="hidden" id="HidLoginUserID" runat="server" />
<input type="hidden" id="HidWFTemplateID" runat="server" />
<table><tr><td id="tdChooseWF" runat="server"></td></tr></table>
<table><tr><td id="tdShowWFImage" runat="server"></td></tr></table>
<table><tr><td id="tdWFDetail" runat="server"></td></tr></table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkFlow_FreeWorkFlowTrans" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="BtnEnd" runat="server" OnClick="BtnEnd_Click" />
<asp:Button ID="BtnReturnPricipal" runat="server" OnClick="BtnReturnPricipal_Click" />
<asp:Button ID="BtnSubmitApp" runat="server" OnClick="BtnSubmitApp_Click" />
<asp:Button ID="BtnSubmitMoot" runat="server" OnClick="BtnSubmitMoot_Click" />
<div id="div_EndBtn" runat="server"></div>
<div id="divAppmootExpline" runat="server"></div>
<div id="HAppExpline" runat="server"></div>
<input type="hidden" id="HidExecAlert" runat="server" />
<input type="hidden" id="HidExecOver" runat="server" />
<table><tr><td id="tdBackUser" runat="server"></td></tr></table>
<table><tr><td id="tdSubmitApp" runat="server"></td></tr></table>
<table><tr><td id="tdSubmitMoot" runat="server"></td></tr></table>
<table><tr><td id="tdWFEnd" runat="server"></td></tr></table>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_MainPage_FlowNavConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="cmd_fun" runat="server"></div>
<div id="cmd_NavPic" runat="server"></div>
<div id="div_line" runat="server"></div>
<div id="divpage" runat="server"></div>
<input type="text" id="txtTabBtnList" runat="server" />
<input type="text" id="txtTabContentList" runat="server" />
</form>
</body>
</html>

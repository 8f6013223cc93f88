<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_WorkSupply_AditWork" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="_Guid" runat="server" />
<div id="div_EMGridperson" runat="server"></div>
<div id="div_function_" runat="server"></div>
<div id="divWorkDetail" runat="server"></div>
<input type="hidden" id="HidCurrentUserID" runat="server" />
<input type="hidden" id="HidGridHeight" runat="server" />
<input type="hidden" id="HidGridWidth" runat="server" />
<input type="hidden" id="typeId" runat="server" />
<input type="hidden" id="zrPresonTxt" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_RandomChooseExpert_RandomChooseExpert" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_ChooseExpertContent" runat="server"></div>
<div id="div_ExpertList" runat="server"></div>
<button id="upstep" runat="server"></button>
<button id="downstep" runat="server"></button>
<button id="complete" runat="server"></button>
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidFuncode" runat="server" />
</form>
</body>
</html>

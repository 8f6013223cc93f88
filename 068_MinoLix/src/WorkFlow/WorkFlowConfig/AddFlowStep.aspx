<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlowConfig_AddFlowStep" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="AnTaRow" runat="server"></div>
<input type="hidden" id="FSIDText" runat="server" />
<input type="hidden" id="HIdisFirstApp" runat="server" />
<input type="checkbox" id="InAfterRadio" runat="server" />
<input type="checkbox" id="InBeforeRadio" runat="server" />
<div id="opFirstNodeNotAgree" runat="server"></div>
<div id="opNoConditionExec" runat="server"></div>
<div id="PSCheckbox" runat="server"></div>
<select id="selRefAppField" runat="server"></select>
<table><tr><td id="tdChangeFreeWF" runat="server"></td></tr></table>
<table><tr id="Tr1" runat="server"><td></td></tr></table>
<table><tr id="trAlikeNodeConfig" runat="server"><td></td></tr></table>
<input type="hidden" id="WFIDText" runat="server" />
</form>
</body>
</html>

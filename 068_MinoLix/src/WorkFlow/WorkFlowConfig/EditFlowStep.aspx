<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlowConfig_EditFlowStep" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="AnTaRow" runat="server"></div>
<input type="hidden" id="CheckPostIDText" runat="server" />
<input type="hidden" id="CheckPostNameText" runat="server" />
<div id="chkFirstApp" runat="server"></div>
<div id="chkPositionApp" runat="server"></div>
<input type="hidden" id="FSIDText" runat="server" />
<input type="hidden" id="HidIsAgainst" runat="server" />
<input type="hidden" id="HidIsCanChangeWF" runat="server" />
<input type="hidden" id="HIdisFirstApp" runat="server" />
<input type="hidden" id="NodeNameText" runat="server" />
<input type="hidden" id="NotifyPostID" runat="server" />
<input type="hidden" id="NotifyPostText" runat="server" />
<div id="PSCheckbox" runat="server"></div>
<div id="radAppMootModify" runat="server"></div>
<select id="selAppDepArea" runat="server"></select>
<select id="selAppDepType" runat="server"></select>
<select id="selRefAppField" runat="server"></select>
<select id="selRefAppMode" runat="server"></select>
<input type="hidden" id="SynText" runat="server" />
<table><tr><td id="tdChangeFreeWF" runat="server"></td></tr></table>
<table><tr id="Tr1" runat="server"><td></td></tr></table>
<table><tr id="trAlikeNodeConfig" runat="server"><td></td></tr></table>
<input type="text" id="txtAppMootLimit" runat="server" />
<input type="text" id="txtAppState" runat="server" />
<input type="hidden" id="WFIDText" runat="server" />
</form>
</body>
</html>

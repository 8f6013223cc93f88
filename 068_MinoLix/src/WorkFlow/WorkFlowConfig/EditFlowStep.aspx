<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlow_WorkFlowConfig_EditFlowStep" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidIsCanChangeWF" runat="server" />
<input type="hidden" id="HidIsAgainst" runat="server" />
<input type="hidden" id="HIdisFirstApp" runat="server" />
<input type="text" id="FSIDText" runat="server" />
<input type="text" id="WFIDText" runat="server" />
<input type="checkbox" id="SeekOpCheck" runat="server" />
<input type="checkbox" id="PSCheckbox" runat="server" />
<input type="text" id="NodeNameText" runat="server" />
<input type="text" id="CheckPostIDText" runat="server" />
<input type="text" id="CheckPostNameText" runat="server" />
<input type="text" id="NotifyPostText" runat="server" />
<input type="text" id="NotifyPostID" runat="server" />
<input type="text" id="SynText" runat="server" />
<input type="text" id="txtAppMootLimit" runat="server" />
<input type="text" id="txtAppState" runat="server" />
<input type="checkbox" id="radAppMootModify" runat="server" />
<input type="checkbox" id="chkFirstApp" runat="server" />
<input type="checkbox" id="chkPositionApp" runat="server" />
<input type="checkbox" id="chkInsertNode" runat="server" />
<input type="checkbox" id="chkMoveApp" runat="server" />
<input type="checkbox" id="chkModifyMootNodePostion" runat="server" />
<input type="checkbox" id="chkChangeFreeWF" runat="server" />
<input type="checkbox" id="subByEmailCheck" runat="server" />
<input type="checkbox" id="subByMsgCheck" runat="server" />
<input type="checkbox" id="repByEmailCheck" runat="server" />
<input type="checkbox" id="repByMsgCheck" runat="server" />
<select id="selAppDepType" runat="server"></select>
<select id="selAppDepArea" runat="server"></select>
<select id="selRefAppField" runat="server"></select>
<select id="selRefAppMode" runat="server"></select>
<table>
<tr id="trAlikeNodeConfig" runat="server"><td></td></tr>
<tr id="AnTaRow" runat="server"><td></td></tr>
<tr id="Tr1" runat="server"><td id="tdChangeFreeWF" runat="server"></td></tr>
</table>
</form>
</body>
</html>

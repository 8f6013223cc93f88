<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChooseMutliMemberPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<table><tr id="AddMultiSel" runat="server"><td></td></tr></table>
<input type="hidden" id="CitedEmpDataStoreKey" runat="server" />
<div id="divFatherPanel" runat="server"></div>
<div id="divMainDataContent" runat="server"></div>
<div id="divMultiCitedDataPanel" runat="server"></div>
<div id="divSearchTree" runat="server"></div>
<div id="gridControl" runat="server"></div>
<input type="hidden" id="HidChooseMode" runat="server" />
<input type="hidden" id="HidCiteDataFieldList" runat="server" />
<input type="hidden" id="HidCiteTag" runat="server" />
<input type="hidden" id="HidGuidAftCondition" runat="server" />
<input type="hidden" id="HidGuidPreCondition" runat="server" />
<input type="hidden" id="HidisCodedDep" runat="server" />
<input type="hidden" id="HidisOpenPostion" runat="server" />
<input type="hidden" id="HidReturnMode" runat="server" />
<table id="tabGridOpPanel" runat="server"><tr><td></td></tr></table>
<table id="tabPanel" runat="server"><tr><td></td></tr></table>
<table><tr><td id="tdAddLabTitle" runat="server"></td></tr></table>
<input type="hidden" id="txtCurrentSearchGUID" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtMainConditionGUID" runat="server" />
<input type="hidden" id="UserListHeight" runat="server" />
</form>
</body>
</html>

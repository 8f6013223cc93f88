<%@ Page Language="C#" AutoEventWireup="true" Inherits="GroupConditionVindPage" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="OpenType" runat="server" />
<input type="hidden" id="txtGroupType" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtCalculateType" runat="server" />
<input type="hidden" id="txtDateCalType" runat="server" />
<div id="div_FieldNameLab" runat="server"></div>
<select id="FieldNameSelect" runat="server"></select>
<div id="div_GroupTypeModuleLab" runat="server"></div>
<select id="GroupType" runat="server"></select>
<div id="div_strOperationType" runat="server"></div>
<select id="CalculateType" runat="server"></select>
<div id="div_DateTImeGroupTypeLab" runat="server"></div>
<select id="DateTimeGroupType" runat="server"></select>
<div id="div_OrderTypeLab" runat="server"></div>
<select id="OrderTypeSelect" runat="server"></select>
<button id="SureBtn" runat="server"></button>
<button id="CloseBtn" runat="server"></button>
</form>
</body>
</html>

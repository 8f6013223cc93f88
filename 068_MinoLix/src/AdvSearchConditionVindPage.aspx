<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdvSearchConditionVindPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="ConditionValue" runat="server" />
<div id="div_ConditionValueLab" runat="server"></div>
<div id="div_fieldsSelect" runat="server"></div>
<div id="div_FunSelect" runat="server"></div>
<select id="FieldOperatorSelect" runat="server"></select>
<select id="FieldSelect" runat="server"></select>
<select id="FieldsSelect" runat="server"></select>
<input type="text" id="FieldValue" runat="server" />
<select id="FunSelect" runat="server"></select>
<input type="hidden" id="Hid_FieldCompareTypeList" runat="server" />
<input type="hidden" id="Hid_FieldMaxlenList" runat="server" />
<input type="hidden" id="Hid_FieldTypeList" runat="server" />
<select id="Left" runat="server"></select>
<select id="LinkLogic" runat="server"></select>
<input type="hidden" id="Longtext" runat="server" />
<input type="hidden" id="OpenType" runat="server" />
<select id="OperatorSelect" runat="server"></select>
<input type="hidden" id="OperatorValue" runat="server" />
<select id="Right" runat="server"></select>
<input type="hidden" id="txtGUID" runat="server" />
<select id="ValueTypeSelect" runat="server"></select>
</form>
</body>
</html>

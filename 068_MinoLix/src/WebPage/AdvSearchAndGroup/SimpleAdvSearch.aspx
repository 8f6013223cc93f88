<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_AdvSearchAndGroup_SimpleAdvSearch" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<select id="FieldSelect" runat="server"></select>
<select id="FieldsSelect" runat="server"></select>
<input type="hidden" id="Hid_FieldMaxlenList" runat="server" />
<input type="hidden" id="Hid_FieldTypeList" runat="server" />
<input type="hidden" id="HidOperateType" runat="server" />
</form>
</body>
</html>

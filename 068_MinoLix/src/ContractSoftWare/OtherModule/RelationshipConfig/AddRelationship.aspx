<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare.OtherModule.RelationshipConfig.ContractSoftWare_OtherModule_RelationshipConfig_AddRelationship" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="btnFieldName1" runat="server"></button>
<button id="Button1" runat="server"></button>
<input type="hidden" id="HidOperateID" runat="server" />
<input type="hidden" id="HidPageType" runat="server" />
<input type="hidden" id="relationshipFunNameHidd" runat="server" />
<select id="selOperateMode" runat="server"></select>
<select id="selRelationMode" runat="server"></select>
<input type="hidden" id="txtLangaue" runat="server" />
<input type="hidden" id="txtWebGridModel" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_Configure_ConfigAddFiledSet_EditPage_EditFieldSetControl" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="cmdAddData" runat="server" onserverclick="cmdAddData_ServerClick1"></button>
<button id="cmdclose" runat="server"></button>
<select id="selPage" runat="server"></select>
<input type="text" id="txtChineseCaption" runat="server" />
<input type="text" id="txtEnglistCaption" runat="server" />
<input type="text" id="txtFanTiCaption" runat="server" />
<input type="text" id="txtFunCode" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_Office_OfficePageForSign" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtUserCode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtUserId" runat="server" />
<input type="hidden" id="txtFieldVal" runat="server" />
<input type="hidden" id="txtImageField" runat="server" />
<input type="hidden" id="txtTableName" runat="server" />
<input type="hidden" id="txtIsZrr" runat="server" />
<div id="divSecSign" runat="server"></div>
<input type="hidden" id="hidIsZsr" runat="server" />
<asp:DropDownList ID="ddl_SignList" runat="server" />
<div id="cmdAddData" runat="server"></div>
</form>
</body>
</html>

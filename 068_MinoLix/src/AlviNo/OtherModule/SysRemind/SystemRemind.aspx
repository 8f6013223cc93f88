<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_SysRemind_SystemRemind" %>
<%@ Register Src="~/UCFormalWebEMGrid.ascx" TagName="UCFormalWebEMGrid" TagPrefix="uc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:UCFormalWebEMGrid ID="FormalWebEMGrid1" runat="server" />
<input type="hidden" id="hidGridGuid" runat="server" />
<div id="tabcontent" runat="server"></div>
<input type="hidden" id="txtAppID" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtLanguage" runat="server" />
<input type="hidden" id="txtUserID" runat="server" />
</form>
</body>
</html>

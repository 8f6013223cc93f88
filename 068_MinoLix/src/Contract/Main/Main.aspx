<%@ Page Language="C#" AutoEventWireup="true" Inherits="Contract_Main_Main" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_userName" runat="server"></div>
<div id="div_Link_we" runat="server"></div>
<div id="div_loadTitle" runat="server"></div>
<div id="emnav" runat="server"></div>
<input type="hidden" id="hidCurrentUser" runat="server" />
<input type="hidden" id="txtAppID" runat="server" />
<input type="hidden" id="txtClassStyle" runat="server" />
<input type="hidden" id="txtdate" runat="server" />
<input type="hidden" id="txtExecMode" runat="server" />
<input type="hidden" id="txtFunTabNum" runat="server" />
<input type="hidden" id="txtGNID" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtLanguage" runat="server" />
<input type="hidden" id="txtOpenFunMode" runat="server" />
<input type="hidden" id="txtOpenType" runat="server" />
<input type="hidden" id="txtPageName" runat="server" />
<input type="hidden" id="txtSourceID" runat="server" />
<input type="hidden" id="txtSysAppID" runat="server" />
<input type="hidden" id="txtTreeMode" runat="server" />
<input type="hidden" id="txtUserCode" runat="server" />
</form>
<div><%= systemInfoBox %></div>
</body>
</html>

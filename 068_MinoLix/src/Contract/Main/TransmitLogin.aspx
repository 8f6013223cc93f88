<%@ Page Language="C#" AutoEventWireup="true" Inherits="Contract_Main_TransmitLogin" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtTreeMode" runat="server" />
<input type="hidden" id="txtOpenFunMode" runat="server" />
<input type="hidden" id="txtGNID" runat="server" />
<input type="hidden" id="txtSourceID" runat="server" />
<input type="hidden" id="txtPageName" runat="server" />
<input type="hidden" id="txtExecMode" runat="server" />
<input type="hidden" id="txtOpenType" runat="server" />
<div id="div_loading" runat="server"></div>
</form>
</body>
</html>

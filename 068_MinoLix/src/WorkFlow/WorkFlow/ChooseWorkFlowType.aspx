<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChooseWorkFlowType" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="BtnStartFixWf" runat="server" onserverclick="BtnStartFixWf_ServerClick"></div>
<div id="BtnStartFreeApp" runat="server" onserverclick="BtnStartFreeApp_ServerClick"></div>
<div id="BtnStartFreeMoot" runat="server" onserverclick="BtnStartFreeMoot_ServerClick"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DataStatisticor_SelectChartProject" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_ProjectList" runat="server"></div>
<div id="tab_content" runat="server"></div>
<div id="td_ProjectList" runat="server"></div>
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtProjectId" runat="server" />
<input type="hidden" id="txtprojectName" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_DataController_AcrossCollect_AcrossCollectOperator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="countField" runat="server"></div>
<div id="divTab1" runat="server"></div>
<div id="divTab2" runat="server"></div>
<div id="x_axis" runat="server"></div>
<div id="y_axis" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_DataVindicator_DesignPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_LeftButton" runat="server"></div>
<div id="tabSingleData" runat="server"></div>
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtTabBtnList" runat="server" />
<input type="text" id="txtTabContentList" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_DataVindicator_DefaultValueConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="ConMenuDiv" runat="server"></div>
<div id="DeleteDefaultBtn" runat="server"></div>
<div id="div_LeftButton" runat="server"></div>
<input type="hidden" id="FunCode" runat="server" />
<input type="hidden" id="OpenType" runat="server" />
<div id="tabSingleData" runat="server"></div>
<input type="text" id="txtFunCode" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtKeyFieldName" runat="server" />
<input type="text" id="txtKeyFieldVal" runat="server" />
<input type="text" id="txtOpenType" runat="server" />
<input type="text" id="txtTabBtnList" runat="server" />
<input type="text" id="txtTabContentList" runat="server" />
<input type="text" id="txtUserCode" runat="server" />
<input type="hidden" id="OpenMode" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_ChanageFastReport" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_gridPanel" runat="server"></div>
<asp:Label ID="lab_Title" runat="server" />
<select id="sel_OutFileType" runat="server"></select>
<input type="text" id="txtKeyFieldName" runat="server" />
</form>
</body>
</html>

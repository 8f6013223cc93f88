<%@ Page Language="C#" AutoEventWireup="true" Inherits="ContractSoftWare_DataVindicator_ImportExcelFile" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtremind" runat="server" />
<asp:Label ID="labfirsttitle" runat="server" />
<asp:Label ID="labTwoTitle" runat="server" />
<asp:Label ID="lablasttitle" runat="server" />
<div id="tdSave" runat="server"></div>
<div id="tdClose" runat="server"></div>
<input type="button" id="UploadExcelBtn" runat="server" onserverclick="UploadExcelBtn_ServerClick" />
<asp:FileUpload ID="ExcelUpload" runat="server" />
<input type="hidden" id="ExcelFileName" runat="server" />
<asp:Label ID="ErrLable" runat="server" />
<asp:DropDownList ID="ExcelNameSelect" runat="server" />
<div id="sndiv" runat="server"></div>
</form>
</body>
</html>

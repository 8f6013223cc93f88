<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportModExcelData_ImportExcelFile" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtremind" runat="server" />
<asp:Label ID="labfirsttitle" runat="server" />
<asp:Label ID="labTwoTitle" runat="server" />
<asp:Label ID="lablasttitle" runat="server" />
<input type="button" id="UploadExcelBtn" runat="server" onserverclick="UploadExcelBtn_ServerClick" />
<asp:FileUpload ID="ExcelUpload" runat="server" />
<asp:Label ID="ErrLable" runat="server" />
<input type="hidden" id="ExcelFileName" runat="server" />
<asp:DropDownList ID="ExcelNameSelect" runat="server" />
<div id="sndiv" runat="server"></div>
<asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_CompanyInformation_CompanyInformationDetail" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="btnSave" runat="server"></div>
<input type="button" id="Button3" runat="server" onserverclick="Button3_ServerClick" />
<asp:FileUpload ID="lulu" runat="server" />
</form>
</body>
</html>

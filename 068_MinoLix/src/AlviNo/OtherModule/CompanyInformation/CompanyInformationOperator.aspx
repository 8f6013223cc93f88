<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_CompanyInformation_CompanyInformationOperator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="save" runat="server" onserverclick="SaveCompanyInfo"></button>
<input type="text" id="txtAddress" runat="server" />
<input type="text" id="txtBlankID" runat="server" />
<input type="text" id="txtCity" runat="server" />
<input type="text" id="txtCName" runat="server" />
<input type="text" id="txtCountry" runat="server" />
<input type="text" id="txtCPrincipal" runat="server" />
<input type="text" id="txtECName" runat="server" />
<input type="text" id="txtEmail" runat="server" />
<input type="text" id="txtEShortCName" runat="server" />
<input type="text" id="txtFax" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtPhone" runat="server" />
<input type="text" id="txtPostalcode" runat="server" />
<input type="text" id="txtProvince" runat="server" />
<input type="text" id="txtShortCName" runat="server" />
<input type="text" id="txtTaxID" runat="server" />
<input type="text" id="txtUsedBlank" runat="server" />
<input type="text" id="txtWebState" runat="server" />
<input type="text" id="txtID" runat="server" />
</form>
</body>
</html>

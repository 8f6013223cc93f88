<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_Template" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="WordTemplateName" runat="server" />
<input type="hidden" id="btnSelDep" runat="server" />
<input type="hidden" id="btnSelFun" runat="server" />
<input type="hidden" id="btnUpload" runat="server" />
<input type="hidden" id="btnUpload0" runat="server" />
<input type="hidden" id="hidEditAssociateJson" runat="server" />
<input type="hidden" id="hidEditBookMarkJson" runat="server" />
<input type="hidden" id="hidEidtBookTemplateID" runat="server" />
<input type="hidden" id="hidLanguage" runat="server" />
<input type="hidden" id="hidModifyType" runat="server" />
<input type="hidden" id="hidTempGUID" runat="server" />
<input type="hidden" id="hiddGNID" runat="server" />
<asp:TextBox ID="lblAbandon" runat="server" />
<asp:TextBox ID="lblClose" runat="server" />
<asp:TextBox ID="lblConRel" runat="server" />
<asp:TextBox ID="lblCopy" runat="server" />
<asp:TextBox ID="lblCreateDate" runat="server" />
<asp:TextBox ID="lblDep" runat="server" />
<asp:TextBox ID="lblFunId" runat="server" />
<asp:TextBox ID="lblPublic" runat="server" />
<asp:TextBox ID="lblSave" runat="server" />
<asp:TextBox ID="lblTName" runat="server" />
<asp:TextBox ID="lblUseFor" runat="server" />
<asp:TextBox ID="lblUser" runat="server" />
<input type="checkbox" id="pubFlag" runat="server" />
<input type="hidden" id="register" runat="server" />
<input type="hidden" id="remarks" runat="server" />
<input type="hidden" id="txtAppID" runat="server" />
<input type="hidden" id="txtDeptCodeList" runat="server" />
<input type="hidden" id="txtGNID" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtUser" runat="server" />
<input type="hidden" id="txtcurrentUserID" runat="server" />
</form>
</body>
</html>

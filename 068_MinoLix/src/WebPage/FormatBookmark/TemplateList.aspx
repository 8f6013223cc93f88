<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_TemplateList" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtImgFieldName" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="hidSourceID" runat="server" />
<input type="hidden" id="hidGNID" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<div id="templateTitle" runat="server"></div>
<input type="hidden" id="hidUser" runat="server" />
<input type="hidden" id="hidOpenType" runat="server" />
<asp:TextBox ID="tmpName" runat="server" />
<asp:Button ID="selBtn" runat="server" OnClick="selBtn_Click" />
<dx:ASPxMenu ID="ASPxMenu1" runat="server"></dx:ASPxMenu>
<dx:ASPxGridView ID="grid" runat="server"></dx:ASPxGridView>
<div id="div_FatherControl" runat="server"></div>
<input type="hidden" id="txtCategoryId" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DController_DetailGrid" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btnDetailExportExcel" runat="server" OnClick="btnDetailExportExcel_Click" />
<dx:ASPxGridView ID="detailgrid" runat="server" OnCustomCallback="ASPxGridView1_CustomCallback" OnBeforeGetCallbackResult="ASPxGridView1_BeforeGetCallbackResult" />
<div id="div_button" runat="server"></div>
<input type="text" id="txtFunCode" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtKeyFieldName" runat="server" />
<input type="text" id="txtLanguage" runat="server" />
<input type="text" id="txtUserCode" runat="server" />
<div id="div_contextMenu" runat="server"></div>
</form>
</body>
</html>

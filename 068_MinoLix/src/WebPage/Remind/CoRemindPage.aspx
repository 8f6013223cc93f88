<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_CoRemindPage" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxButton ID="btnDelMsg" runat="server" />
<dx:ASPxButton ID="btnRefMsg" runat="server" />
<dx:ASPxButton ID="btnSelectAll" runat="server" />
<dx:ASPxButton ID="btnUNSelectAll" runat="server" />
<div id="div_funName" runat="server"></div>
<input type="hidden" id="hidGridGuid" runat="server" />
<dx:ASPxGridView ID="MainGridData" runat="server" OnCustomCallback="MainGridData_CustomCallback" />
<input type="hidden" id="txtAppID" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtKeyFieldVal" runat="server" />
<input type="hidden" id="txtPageMode" runat="server" />
<input type="hidden" id="txtUserID" runat="server" />
</form>
</body>
</html>

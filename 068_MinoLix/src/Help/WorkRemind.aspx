<%@ Page Language="C#" AutoEventWireup="true" Inherits="Help_WorkRemind" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtRefDatetime" runat="server" />
<button id="remindCmd" runat="server"></button>
<button id="closeCmd" runat="server"></button>
<div id="div_line" runat="server"></div>
<dx:ASPxGridView ID="workRemindGrid" runat="server"></dx:ASPxGridView>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EMSoft_OtherModule_ExchangeRate_ExchangeRatePage" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxGridView ID="ExchangeRateGridView" runat="server" OnCustomCallback="ExchangeRateGridView_CustomCallback" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BillTempletManager_DetailTempletPageControl" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxPageControl ID="ASPxPageControl1" runat="server" OnTabClick="ASPxPageControl1_TabClick" />
<input type="hidden" id="GuidHidd" runat="server" />
<input type="hidden" id="Ifhasdetail" runat="server" />
<input type="hidden" id="TGuid" runat="server" />
</form>
</body>
</html>

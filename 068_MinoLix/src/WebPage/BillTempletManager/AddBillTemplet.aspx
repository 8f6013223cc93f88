<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_BillTempletManager_AddBillTemplet" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidAppGuid" runat="server" />
<input type="hidden" id="txtwidth" runat="server" />
<input type="hidden" id="txtheight" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="ThisType" runat="server" />
<input type="hidden" id="TGuid" runat="server" />
<input type="hidden" id="NowUser" runat="server" />
<input type="hidden" id="GuidHidd" runat="server" />
<input type="hidden" id="Ifhasdetail" runat="server" />
<input type="text" id="Tname" runat="server" />
<input type="text" id="Ttitle" runat="server" />
<input type="text" id="Tnumb" runat="server" />
<input type="checkbox" id="publish" runat="server" />
<input type="text" id="Writer" runat="server" />
<input type="hidden" id="UPnumb" runat="server" />
<div id="divWriteControl" runat="server"></div>
<div id="divBigText" runat="server"></div>
<div id="divReadControl" runat="server"></div>
<table id="HasDetail" runat="server"><tr><td></td></tr></table>
<dx:ASPxPageControl ID="ASPxPageControl1" runat="server"></dx:ASPxPageControl>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_BatchBalancePlan_BathcBalancePlanOperator1" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="accept" runat="server" />
<asp:DropDownList ID="blanceMode" runat="server" />
<div id="ContentEMGrid" runat="server"></div>
<select id="DatilbalanceKindLis" runat="server"></select>
<select id="DatilbalanceWayLis" runat="server"></select>
<div id="div_residualmoney" runat="server"></div>
<input type="hidden" id="hiddPrincipalID" runat="server" />
<input type="hidden" id="hiptPrincipal" runat="server" />
<asp:Label ID="lab_blancemode" runat="server" />
<asp:Label ID="lab_contractID" runat="server" />
<asp:Label ID="lab_contractmoney" runat="server" />
<asp:Label ID="lab_contractmoney_ben" runat="server" />
<asp:Label ID="lab_contractName" runat="server" />
<asp:Label ID="lab_firstblancedate" runat="server" />
<asp:Label ID="lab_gridwincaption" runat="server" />
<asp:Label ID="lab_kind" runat="server" />
<asp:Label ID="lab_moneyHL" runat="server" />
<asp:Label ID="lab_moneytype" runat="server" />
<asp:Label ID="lab_nextcontractmoney" runat="server" />
<asp:Label ID="lab_sf" runat="server" />
<asp:Label ID="lab_sumcount" runat="server" />
<asp:Label ID="lab_winTitle" runat="server" />
<asp:Label ID="lab_zq" runat="server" />
<asp:Label ID="lab_zrr" runat="server" />
<asp:Label ID="labEditkind" runat="server" />
<asp:Label ID="labEdtiblancemode" runat="server" />
<asp:Label ID="lblEditDate" runat="server" />
<asp:Label ID="lblEditJsMoney" runat="server" />
<asp:Label ID="lblEditNum" runat="server" />
<asp:Label ID="lblEditSf" runat="server" />
<asp:Label ID="lblEditTitle" runat="server" />
<select id="sel_kind" runat="server"></select>
<input type="text" id="txtbegindate" runat="server" />
<input type="text" id="txtDecimalAccuracy" runat="server" />
</form>
</body>
</html>

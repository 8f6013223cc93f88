<%@ Control Language="C#" AutoEventWireup="true" Inherits="KdGoodsCat.EMFastSearchPanel" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<dx:ASPxMenu ID="ASPxMenu1" runat="server" />
<div id="FieldListUL" runat="server"></div>

<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebPage_UserControl_WorkFlowEMSearchControl" %>
<div id="cmdNewAddEditData" runat="server"></div>
<asp:DropDownList ID="sel_FieldName" runat="server"></asp:DropDownList>

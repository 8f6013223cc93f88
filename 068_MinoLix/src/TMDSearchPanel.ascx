<%@ Control Language="C#" AutoEventWireup="true" Inherits="TMDSearchPanel" %>
<asp:DropDownList ID="searchFieldList" runat="server"></asp:DropDownList>

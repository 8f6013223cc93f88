<%@ Control Language="C#" AutoEventWireup="true" Inherits="EMSoft_UserWebControls_MoreSearch" %>
<div id="div_Search" runat="server"></div>

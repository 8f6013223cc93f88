<%@ Control Language="C#" AutoEventWireup="true" Inherits="Contract_UserControl_EMStatusStrip" %>
<asp:Label ID="lab_deptName" runat="server" />
<asp:Label ID="lab_deptNameTitle" runat="server" />
<asp:Label ID="lab_onlineTitle" runat="server" />
<asp:Label ID="lab_postTitle" runat="server" />
<asp:Label ID="lab_UserID" runat="server" />
<asp:Label ID="lab_UserTitle" runat="server" />
<asp:Label ID="lab_ver" runat="server" />
<asp:Label ID="lab_verTitle" runat="server" />
<asp:Label ID="Label5" runat="server" />

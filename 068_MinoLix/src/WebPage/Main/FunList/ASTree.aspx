<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Main_FunList_ASTree" %>
<%@ Register Assembly="Geekees.Common.Controls" Namespace="Geekees.Common.Controls" TagPrefix="ct" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<ct:ASTreeView ID="astvMyTree" runat="server" />
</form>
</body>
</html>

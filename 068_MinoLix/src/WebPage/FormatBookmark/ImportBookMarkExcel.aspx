<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FormatBookmark_ImportBookMarkExcel" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="file" id="File1" runat="server" />
<input type="button" id="cmdSaveClick" runat="server" onserverclick="cmdSaveClick_ServerClick" />
</form>
</body>
</html>

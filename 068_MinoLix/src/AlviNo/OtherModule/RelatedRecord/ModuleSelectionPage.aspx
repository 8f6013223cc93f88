<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_RelatedRecord_ModuleSelectionPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_FatherControl" runat="server"></div>
</form>
</body>
</html>

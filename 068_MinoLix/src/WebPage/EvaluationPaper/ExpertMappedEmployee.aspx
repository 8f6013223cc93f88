<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_EvaluationPaper_ExpertMappedEmployee" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="btnSelectObj" runat="server"></button>
<input type="hidden" id="hidCiteExpert" runat="server" />
<input type="hidden" id="HidRowIndex" runat="server" />
<input type="hidden" id="hidUserID" runat="server" />
<input type="text" id="txtDate" runat="server" />
<input type="text" id="txtTestObj" runat="server" />
<input type="text" id="txtTestObjName" runat="server" />
</form>
</body>
</html>

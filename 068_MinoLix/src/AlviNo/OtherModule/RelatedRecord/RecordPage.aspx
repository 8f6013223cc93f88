<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_RelatedRecord_RecordPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidLanguage" runat="server" />
<input type="hidden" id="txtAppID" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidSourceID" runat="server" />
<input type="hidden" id="hidFunCode" runat="server" />
<input type="hidden" id="hidCurrentUser" runat="server" />
<input type="hidden" id="hidHasRow" runat="server" />
<div id="div_FatherControl" runat="server"></div>
<div id="DelRecord" runat="server"></div>
<div id="AddRecord" runat="server"></div>
</form>
</body>
</html>

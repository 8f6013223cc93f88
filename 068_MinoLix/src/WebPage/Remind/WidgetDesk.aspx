<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_Remind_WidgetDesk" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divMain" runat="server"></div>
<input type="hidden" id="hidCurrentUserID" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidPH" runat="server" />
<input type="hidden" id="hidPW" runat="server" />
<input type="hidden" id="hidSessionID" runat="server" />
<input type="hidden" id="hidSessionXml" runat="server" />
<input type="hidden" id="hidlanguage" runat="server" />
</form>
</body>
</html>

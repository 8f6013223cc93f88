<%@ Page Language="C#" AutoEventWireup="true" Inherits="EM.Member.memberservice.feedback.AlviNo_OtherModule_BussinessCooperation_OtherCooperation_FeedBack_FeedBackPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidSourceID" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidExecMode" runat="server" />
<input type="hidden" id="hidLanguage" runat="server" />
<input type="hidden" id="hidCurrentuser" runat="server" />
<div id="div_FatherControl" runat="server"></div>
</form>
</body>
</html>

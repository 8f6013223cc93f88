<%@ Page Language="C#" AutoEventWireup="true" Inherits="EM.Member.memberservice.feedback.AlviNo_OtherModule_BussinessCooperation_OtherCooperation_FeedBack_EditFeedBackPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtsourceID" runat="server" />
<select id="selFeedBackType" runat="server"></select>
<div id="divFeedbacker" runat="server"></div>
</form>
</body>
</html>

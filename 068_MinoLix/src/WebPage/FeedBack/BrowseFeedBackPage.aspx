<%@ Page Language="C#" AutoEventWireup="true" Inherits="EM.Member.memberservice.feedback.WebPage_FeedBack_BrowseFeedBackPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="txtFeedBackEmployee" runat="server" />
<input type="text" id="txtFeedBackType" runat="server" />
<input type="text" id="txtFeedBackTime" runat="server" />
<textarea id="taSummary" runat="server"></textarea>
<textarea id="taSuggestion" runat="server"></textarea>
</form>
</body>
</html>

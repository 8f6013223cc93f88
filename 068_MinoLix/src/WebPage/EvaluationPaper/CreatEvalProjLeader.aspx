<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_EvaluationPaper_CreatEvalProjLeader" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="checkbox" id="chkInportExpert" runat="server" />
<input type="text" id="EvalPaperID" runat="server" />
<input type="text" id="EvalPaperName" runat="server" />
<input type="hidden" id="hidExpertRelatRelaxName" runat="server" />
<input type="hidden" id="hidGuid" runat="server" />
<input type="hidden" id="hidOpenType" runat="server" />
<input type="hidden" id="hidPaperRelaxName" runat="server" />
<input type="hidden" id="hidParentEditRowIndex" runat="server" />
<input type="hidden" id="hidPevExpertVal" runat="server" />
<input type="hidden" id="hidPrvEvalPaperID" runat="server" />
<input type="hidden" id="hidUserID" runat="server" />
<input type="hidden" id="hidZhaoBiaoIDVal" runat="server" />
<div id="showExpertRelatGrid" runat="server"></div>
<input type="text" id="txtCompanyEvalor" runat="server" />
<input type="text" id="txtCompanyEvalorName" runat="server" />
<input type="text" id="txtEvalExpertSource" runat="server" />
<input type="text" id="txtEvalRuleID" runat="server" />
<input type="text" id="txtExpertEvalor" runat="server" />
<input type="text" id="txtExpertEvalorName" runat="server" />
</form>
</body>
</html>

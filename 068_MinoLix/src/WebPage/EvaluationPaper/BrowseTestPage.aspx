<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_EvaluationPaper_BrowseTestPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="btnReview" runat="server"></button>
<button id="btnSelectObj" runat="server"></button>
<button id="btnSubmit" runat="server"></button>
<div id="divBatch" runat="server"></div>
<div id="divDownAllTest" runat="server"></div>
<div id="divHeader" runat="server"></div>
<div id="divSubmit" runat="server"></div>
<div id="divTest" runat="server"></div>
<div id="divUpAllPart" runat="server"></div>
<div id="divUpAllTest" runat="server"></div>
<div id="divViewProj" runat="server"></div>
<div id="divViewTarget" runat="server"></div>
<input type="hidden" id="HidExecMode" runat="server" />
<input type="hidden" id="HidExectestID" runat="server" />
<input type="hidden" id="HidGUID" runat="server" />
<input type="hidden" id="HidItemID" runat="server" />
<input type="hidden" id="HidObjID" runat="server" />
<input type="hidden" id="HidObjSourceGNID" runat="server" />
<input type="hidden" id="HidStartTime" runat="server" />
<table><tr><td id="tdTsetObj" runat="server"></td></tr></table>
<table><tr id="trExecResBrowser" runat="server"><td></td></tr></table>
</form>
</body>
</html>

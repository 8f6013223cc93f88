<%@ Page Language="C#" AutoEventWireup="true" Inherits="WorkFlowResult" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidWFOperateState" runat="server" />
<input type="hidden" id="HidEmpInfo" runat="server" />
<input type="hidden" id="HidBolChoose" runat="server" />
<input type="hidden" id="HidKeyName" runat="server" />
<input type="hidden" id="HidWFTemplateID" runat="server" />
<input type="hidden" id="HidFirstUserID" runat="server" />
<asp:HiddenField ID="HidAppType" runat="server" />
<asp:HiddenField ID="HidNextNodeEmpInfo" runat="server" />
<asp:HiddenField ID="HidNote" runat="server" />
<input type="hidden" id="HidSubmitExpline" runat="server" />
<input type="hidden" id="HidAppPerson" runat="server" />
<input type="hidden" id="HidAppPost" runat="server" />
<input type="hidden" id="hidResumeWFAlert" runat="server" />
<input type="hidden" id="HidLoginUserID" runat="server" />
<input type="hidden" id="HidWFType" runat="server" />
<input type="hidden" id="HidSequenceNo" runat="server" />
<div id="divAppMootHistory" runat="server"></div>
<button id="SrvBtnSubmitApproveMoot" runat="server" OnServerClick="BtnSubmitApproveMoot_Click"></button>
<table><tr><td id="tdSumbitAppMoot" runat="server"></td></tr></table>
<div id="BtnSubmitApproveMoot" runat="server"></div>
<button id="SrvbtnSubmitApp" runat="server" OnServerClick="btnSubmitApp_Click"></button>
<table><tr><td id="tdSumbitApp" runat="server"></td></tr></table>
<div id="btnSubmitApp" runat="server"></div>
<button id="SrvbtnSubmitMoot" runat="server" OnServerClick="btnSubmitMoot_Click"></button>
<table><tr><td id="tdSumbitMoot" runat="server"></td></tr></table>
<div id="btnSubmitMoot" runat="server"></div>
<div id="btnLookInnerFlow" runat="server"></div>
<table><tr><td id="tdSubmitToNextNode" runat="server"></td></tr></table>
<div id="btnSubmitToNextNode" runat="server"></div>
<button id="SrvbtnResumeWF" runat="server" OnServerClick="btnResumeWF_Click"></button>
<table><tr><td id="tdResumeWF" runat="server"></td></tr></table>
<div id="btnResumeWF" runat="server"></div>
<table><tr><td id="tdReApprpve" runat="server"></td></tr></table>
<div id="btnReApp" runat="server"></div>
<table><tr><td id="tdContineApp" runat="server"></td></tr></table>
<div id="btnContinueApp" runat="server"></div>
<button id="SrvbtnFinishWF" runat="server" OnServerClick="btnFinishWF_Click"></button>
<table><tr><td id="tdWFEnd" runat="server"></td></tr></table>
<div id="btnFinishWF" runat="server"></div>
<div id="btnChangAppEmp" runat="server"></div>
<table><tr><td id="tdRemindResult" runat="server"></td></tr></table>
<div id="btnShowExpMindHistory" runat="server"></div>
<table><tr><td id="tdApplyAppChange" runat="server"></td></tr></table>
<div id="btnApplyAppChange" runat="server"></div>
<table><tr><td id="tdExportAppMootForm" runat="server"></td></tr></table>
<div id="BtnExportPdf" runat="server"></div>
<div id="divPrevious_resUser" runat="server"></div>
<div id="divPrevious_resMind" runat="server"></div>
<button id="btnPrevious_resUser" runat="server" OnServerClick="btnPrevious_resUser_Click"></button>
<button id="btnPrevious_resMind" runat="server" OnServerClick="btnPrevious_resMind_Click"></button>
<asp:Button ID="btnResumeWFExec" runat="server" OnClick="btnResumeWFExec_Click" />
<asp:Button ID="btnChangeEmpExec" runat="server" OnClick="btnChangeEmpExec_Click" />
<input type="button" id="btnReStartWorkFlow" runat="server" OnServerClick="btnReApp_Click" />
<input type="button" id="btnServerContinueApp" runat="server" OnServerClick="btnContinueApp_Click" />
<table><tr><td id="tdShowAppImage" runat="server"></td></tr></table>
<div id="divShowAppImage" runat="server"></div>
<div id="divPromptInfo" runat="server"></div>
<a id="aHistoryApp" runat="server"></a>
<a id="aDeleteApp" runat="server"></a>
<div id="liDelAppMoot" runat="server"></div>
<div id="WorkFlowResultDiv" runat="server"></div>
<div id="AppResultListViewTpl" runat="server"></div>
</form>
</body>
</html>

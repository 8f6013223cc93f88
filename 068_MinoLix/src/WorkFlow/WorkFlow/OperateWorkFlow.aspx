<%@ Page Language="C#" AutoEventWireup="true" Inherits="OperatWorkFlow" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="HidAppType" runat="server" />
<div id="trUpload" runat="server"></div>
<input type="hidden" id="HidShowLimit" runat="server" />
<input type="hidden" id="HidLoginUserID" runat="server" />
<select id="DplAppResult" runat="server"></select>
<input type="hidden" id="HidWorkFlowType" runat="server" />
<input type="hidden" id="HidGUID" runat="server" />
<div id="btnConsultMind" runat="server"></div>
<div id="btnShowMind" runat="server"></div>
<input type="hidden" id="txtSubmitExpline" runat="server" />
<div id="btnInsertAppNode" runat="server"></div>
<div id="btnMoveAppPerson" runat="server"></div>
<input type="hidden" id="HidExecNodeID" runat="server" />
<div id="btnModifyMootPostion" runat="server"></div>
<div id="trSubmitExpline" runat="server"></div>
<asp:Button ID="btnSubmitAndStop" runat="server" OnClick="btnSubmitAndStop_Click" />
<div id="btnChangeWorkFlow" runat="server"></div>
<div id="btnSubmitChangeFreeWF" runat="server"></div>
<input type="hidden" id="HidCollateralApp" runat="server" />
<input type="hidden" id="HidWFTemplateID" runat="server" />
<div id="btnLookInnerFlow" runat="server"></div>
<div id="cmd_sumbitAndFinalWf" runat="server"></div>
<input type="hidden" id="HidGuidPreCondition" runat="server" />
<input type="hidden" id="HidGuidAftCondition" runat="server" />
<div id="divAppHistory" runat="server"></div>
<div id="AppResultListViewTpl" runat="server"></div>
<div id="btnApplyAppChange" runat="server"></div>
<input type="hidden" id="ValueHidd" runat="server" />
<input type="hidden" id="txtModifyLimit" runat="server" />
<input type="hidden" id="txtFileGUID" runat="server" />
<input type="hidden" id="txtFileName" runat="server" />
<input type="hidden" id="HidBolChoose" runat="server" />
<input type="hidden" id="HidKeyName" runat="server" />
<input type="hidden" id="HidEmpInfo" runat="server" />
<input type="hidden" id="HidAppPerson" runat="server" />
<input type="hidden" id="HidAppPost" runat="server" />
<input type="hidden" id="HidExecAlert" runat="server" />
<input type="hidden" id="txtRemindID" runat="server" />
<input type="hidden" id="txtRemindContext" runat="server" />
<input type="hidden" id="txtRemindName" runat="server" />
<div id="btnRemind" runat="server"></div>
<div id="divMain" runat="server"></div>
<span id="spanWFName" runat="server"></span>
<div id="div_signBtnList" runat="server"></div>
<div id="WFRunningThumbTpl" runat="server"></div>
<div id="tdApplyAppChange" runat="server"></div>
<div id="tdApproveHistory" runat="server"></div>
<div id="tdSeekOpinion" runat="server"></div>
<div id="tdSendRemind" runat="server"></div>
<div id="tdShowMind" runat="server"></div>
<div id="tdSubmitExpline" runat="server"></div>
<div id="tdAppMootResult" runat="server"></div>
<asp:TextBox ID="opSelect" runat="server" />
<input type="hidden" id="btnChooseMind" runat="server" />
<div id="tdAppRemind" runat="server"></div>
<div id="tdUpAnnex" runat="server"></div>
<input type="hidden" id="btnUploadFile" runat="server" />
<input type="hidden" id="btnOpinionUp" runat="server" />
<div id="tdChangeWF" runat="server"></div>
<div id="tdSubmit" runat="server"></div>
<div id="tdOpintion" runat="server"></div>
<div id="tdSubmitRemind" runat="server"></div>
<div id="tdClose" runat="server"></div>
<div id="tdOpintionClose" runat="server"></div>
<div id="tdCloseRemind" runat="server"></div>
<div id="tdWFName" runat="server"></div>
<div id="tdTreated" runat="server"></div>
<div id="tdTreatIng" runat="server"></div>
<div id="tdUnTreat" runat="server"></div>
<span id="spanSeekOpinionObj" runat="server"></span>
<div id="tdOpinionUserID" runat="server"></div>
<div id="tdOpinionUserName" runat="server"></div>
<div id="tdOpinionLimit" runat="server"></div>
<span id="spanTime" runat="server"></span>
<div id="tdOpinionAnex" runat="server"></div>
<div id="tdOpinionExpline" runat="server"></div>
<span id="spanRemind" runat="server"></span>
<div id="tdRemindUserID" runat="server"></div>
<div id="tdRemindUserName" runat="server"></div>
<div id="tdRemindContent" runat="server"></div>
<input type="hidden" id="hidResumeWFAlert" runat="server" />
<input type="hidden" id="btnChooseMindEmp" runat="server" />
<div id="tdSubmitAndStop" runat="server"></div>
<input type="button" id="btnChooseEmp" runat="server" OnServerClick="btnChooseEmp_ServerClick" />
<asp:Button ID="btnRefuseApp" runat="server" OnClick="btnRefuseApp_Click" />
<asp:Button ID="BtnSubmitAppResult" runat="server" OnClick="BtnSubmitAppResult_Click" />
<asp:Button ID="ChoseWorkFlow" runat="server" OnClick="ChoseWorkFlow_Click" />
<asp:Button ID="btnCommitRemind" runat="server" OnClick="btnCommitRemind_Click" />
<asp:Button ID="BtnSumbitAndFinalWF" runat="server" OnClick="BtnSumbitAndFinalWF_click" />
<asp:Button ID="btnSubmitFreeWF" runat="server" OnClick="btnSubmitFreeWF_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DController_DControllersplitter" %>
<%@ Register Src="~/KdGoodsCat/EMFastSearchPanel.ascx" TagPrefix="uc" TagName="EMFastSearchPanel" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<dx:ASPxSplitter ID="ASPxSplitter1" runat="server" />
<asp:Button ID="btnGroupExcel" runat="server" />
<input type="button" id="btnMainBizAss" runat="server" />
<asp:Button ID="btnMainExcel" runat="server" OnClick="btnMainExcel_Click" />
<asp:Button ID="btnTest" runat="server" OnClick="btnTest_Click" />
<div id="detailgrid" runat="server"></div>
<div id="div_contextMenu" runat="server"></div>
<div id="div_ExportMenu" runat="server"></div>
<div id="div_funName" runat="server"></div>
<div id="div_MainGridAndDetailGrid" runat="server"></div>
<div id="div_SearchControl" runat="server"></div>
<div id="div_ShortPanel" runat="server"></div>
<div id="divCompareChart" runat="server"></div>
<div id="divDCPage" runat="server"></div>
<div id="divDVPage" runat="server"></div>
<div id="gridMode" runat="server"></div>
<input type="hidden" id="hidBolExistFastStat" runat="server" />
<input type="hidden" id="HideFloatDivPosition" runat="server" />
<input type="hidden" id="HideIsNewOpen" runat="server" />
<input type="hidden" id="HideLinkDivFlag" runat="server" />
<input type="hidden" id="hidEMTabsScripts" runat="server" />
<input type="hidden" id="hidfirstloadsearchtree" runat="server" />
<input type="hidden" id="hidInputFunctionID" runat="server" />
<input type="hidden" id="HidRowCountAppKey" runat="server" />
<input type="hidden" id="hidTreeType" runat="server" />
<input type="hidden" id="hidtxtTelbeVikFangAn" runat="server" />
<dx:ASPxGridView ID="MainGridData" runat="server" OnCustomCallback="MainGridData_CustomCallback" OnBeforeGetCallbackResult="MainGridData_BeforeGetCallbackResult" OnHtmlRowPrepared="MainGridData_HtmlRowPrepared" OnHtmlDataCellPrepared="MainGridData_HtmlDataCellPrepared" />
<dx:ASPxMenu ID="OperatorBtnMenu" runat="server" />
<table id="tabFastStat" runat="server"><tr><td></td></tr></table>
<table><tr><td id="Td1" runat="server"></td></tr></table>
<table><tr><td id="tdCompareChart" runat="server"></td></tr></table>
<table><tr><td id="tdGroupingScheme" runat="server"></td></tr></table>
<table><tr><td id="tdJSAP" runat="server"></td></tr></table>
<table><tr><td id="tdTreeSearch" runat="server"></td></tr></table>
<table><tr><td id="tdYJJZ" runat="server"></td></tr></table>
<div id="TreeMode" runat="server"></div>
<table><tr id="trJSAP" runat="server"><td></td></tr></table>
<table><tr id="trYJJZ" runat="server"><td></td></tr></table>
<input type="hidden" id="txtAppID" runat="server" />
<input type="hidden" id="txtCurrentPage" runat="server" />
<input type="hidden" id="txtDate" runat="server" />
<input type="hidden" id="txtextTab" runat="server" />
<input type="hidden" id="txtFormGUID" runat="server" />
<input type="hidden" id="txtFunCode" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtKeyField" runat="server" />
<input type="hidden" id="txtKeyFieldVal" runat="server" />
<input type="hidden" id="txtLanguage" runat="server" />
<input type="hidden" id="txtMainGridHeight" runat="server" />
<input type="hidden" id="txtOutExcelMode" runat="server" />
<asp:TextBox ID="txtPageCount" runat="server" />
<input type="hidden" id="txtPageHeight" runat="server" />
<input type="hidden" id="txtPageMode" runat="server" />
<input type="hidden" id="txtParentFieldName" runat="server" />
<input type="hidden" id="txtRelationFunOpen" runat="server" />
<input type="hidden" id="txtReportVersion" runat="server" />
<input type="hidden" id="txtSearchGUID" runat="server" />
<input type="hidden" id="txtTitle" runat="server" />
<input type="hidden" id="txtUserCode" runat="server" />
<uc:EMFastSearchPanel ID="EMFastSearchPanel1" runat="server" />
</form>
</body>
</html>

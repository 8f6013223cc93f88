<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_DVindication_DVindicator" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="DetailBtnList" runat="server" />
<input type="hidden" id="DetailTabList" runat="server" />
<div id="div_Accordion" runat="server"></div>
<div id="div_AssBinaryFieldBtn" runat="server"></div>
<div id="div_BtnControls" runat="server"></div>
<div id="div_contextMenu" runat="server"></div>
<div id="div_execSPBtn" runat="server"></div>
<div id="div_ExtendBtn" runat="server"></div>
<div id="dvTopOperatorBtn" runat="server"></div>
<input type="hidden" id="hidAppFileEditFlag" runat="server" />
<table><tr><td id="td_Title" runat="server"></td></tr></table>
<input type="text" id="txtAppID" runat="server" />
<input type="text" id="txtBudgetOperatorMode" runat="server" />
<input type="text" id="txtExecOpenMode" runat="server" />
<input type="text" id="txtForbidRelateAdd" runat="server" />
<input type="text" id="txtFormGUID" runat="server" />
<input type="text" id="txtFunCode" runat="server" />
<input type="text" id="txtGUID" runat="server" />
<input type="text" id="txtheight" runat="server" />
<input type="text" id="txtImgFieldName" runat="server" />
<input type="text" id="txtInputMode" runat="server" />
<input type="text" id="txtKeyField" runat="server" />
<input type="text" id="txtKeyFieldVal" runat="server" />
<input type="text" id="txtLanguage" runat="server" />
<input type="text" id="txtMaxNum" runat="server" />
<input type="text" id="txtOldOpenMode" runat="server" />
<input type="text" id="txtOpenType" runat="server" />
<input type="text" id="txtPostID" runat="server" />
<input type="text" id="txtRealtionFunId" runat="server" />
<input type="text" id="txtRelationFieldVal" runat="server" />
<input type="text" id="txtRelationFunOpen" runat="server" />
<input type="text" id="txtRelationOperatorMode" runat="server" />
<input type="text" id="txtReportVersion" runat="server" />
<input type="text" id="txtSPHQCode" runat="server" />
<input type="text" id="txtSPMode" runat="server" />
<input type="text" id="txtTabBtnList" runat="server" />
<input type="text" id="txtTabContentList" runat="server" />
<input type="text" id="txtTabName" runat="server" />
<input type="text" id="txtUserCode" runat="server" />
<input type="text" id="txtUserCopmanyCode" runat="server" />
<input type="text" id="txtWFMode" runat="server" />
<input type="text" id="txtwidth" runat="server" />
<dx:ASPxMenu ID="ASPxMenu1" runat="server"></dx:ASPxMenu>
</form>
</body>
</html>

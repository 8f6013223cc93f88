<%@ Page Language="C#" AutoEventWireup="true" Inherits="Contract_Main_TransmitLogin" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<div id="div_loading" runat="server"></div>
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtTreeMode" runat="server" />
<input type="hidden" id="txtOpenFunMode" runat="server" />
<input type="hidden" id="txtGNID" runat="server" />
<input type="hidden" id="txtSourceID" runat="server" />
<input type="hidden" id="txtPageName" runat="server" />
<input type="hidden" id="txtExecMode" runat="server" />
<input type="hidden" id="txtOpenType" runat="server" />
</form>
<script type="text/javascript">
  function v(id) { return encodeURIComponent(document.getElementById(id).value); }
  window.location.replace("../../Contract/Main/Main.aspx?GUID=" + v("txtGUID") + "&TreeMode=" + v("txtTreeMode")
    + "&OpenFunMode=" + v("txtOpenFunMode") + "&GNID=" + v("txtGNID") + "&SourceID=" + v("txtSourceID")
    + "&PageName=" + v("txtPageName") + "&ExecMode=" + v("txtExecMode") + "&OpenType=" + v("txtOpenType")
    + "&Width=" + document.documentElement.clientWidth + "&Height=" + document.documentElement.clientHeight
    + "&screenWidth=" + screen.width + "&screenHeight=" + screen.height);
</script>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_OutPutFile_OutPutFileOperator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:RadioButton ID="rbExcel" runat="server" />
<asp:RadioButton ID="rbHtml" runat="server" />
<asp:RadioButton ID="rbText" runat="server" />
<div id="SplitOutExcel" runat="server"></div>
<button id="cmcExport" runat="server"></button>
<input type="button" id="Button1" runat="server" onserverclick="Button1_ServerClick" />
</form>
</body>
</html>

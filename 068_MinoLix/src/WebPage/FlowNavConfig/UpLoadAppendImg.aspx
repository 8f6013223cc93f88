<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebPage_FlowNavConfig_UpLoadAppendImg" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="file" id="File1" runat="server" />
<input type="submit" id="cmdSaveClick" runat="server" onserverclick="cmdSaveClick_ServerClick" value="上传" />
</form>
</body>
</html>

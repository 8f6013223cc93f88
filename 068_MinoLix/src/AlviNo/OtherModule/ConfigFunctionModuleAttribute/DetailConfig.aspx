<%@ Page Language="C#" AutoEventWireup="true" Inherits="EM.Option.FunctionModuleManage.AlviNo_OtherModule_ConfigFunctionModuleAttribute_DetailConfig" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="txtChinese" runat="server" />
<input type="text" id="txtFanTi" runat="server" />
<input type="text" id="txtEnglish" runat="server" />
<select id="WorkFlowSel" runat="server">
<option value="none"></option>
<option value="fixed"></option>
<option value="free"></option>
<option value="mixed"></option>
</select>
<input type="checkbox" id="ChbXGZDBH" runat="server" />
<input type="checkbox" id="ChbZXSHH" runat="server" />
<input type="checkbox" id="ChbYWCB" runat="server" />
<input type="checkbox" id="ChbYWCHY" runat="server" />
<input type="checkbox" id="ChbYWXZH" runat="server" />
<input type="checkbox" id="ChbZDTXJSHR" runat="server" />
<input type="checkbox" id="ChbFJGLJL" runat="server" />
<input type="checkbox" id="FuJianCheck" runat="server" />
<input type="checkbox" id="AllowAuditingEdit" runat="server" />
<input type="checkbox" id="SaveRecordCheck" runat="server" />
</form>
</body>
</html>

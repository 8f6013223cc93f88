<%@ Page Language="C#" AutoEventWireup="true" Inherits="EM.Option.FunctionModuleManage.AlviNo_OtherModule_ConfigFunctionModuleAttribute_ConfigFunctionModuleAttributeOperator" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>

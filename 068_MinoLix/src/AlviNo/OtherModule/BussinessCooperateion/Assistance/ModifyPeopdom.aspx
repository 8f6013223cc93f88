<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_BussinessCooperateion_Assistance_ModifyPeopdom" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="txtsourceID" runat="server" />
<input type="hidden" id="hidFunCode" runat="server" />
<input type="hidden" id="hidUnderTakerID" runat="server" />
<asp:CheckBox ID="radModify" runat="server" />
<asp:CheckBox ID="radSupplement" runat="server" />
<asp:DropDownList ID="selPerson" runat="server" />
</form>
</body>
</html>

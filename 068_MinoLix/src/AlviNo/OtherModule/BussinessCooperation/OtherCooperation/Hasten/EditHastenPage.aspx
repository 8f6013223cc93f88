<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_BussinessCooperation_OtherCooperation_Hasten_EditHastenPage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidcurrentuser" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidSourceID" runat="server" />
<select id="selHastenType" runat="server"></select>
</form>
</body>
</html>

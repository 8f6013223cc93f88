<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_AppendFile_EditFilePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="btnCreate" runat="server"></button>
<button id="btnExport" runat="server"></button>
<button id="btnImport" runat="server"></button>
<button id="btnOpen" runat="server"></button>
<button id="btnSave" runat="server"></button>
<input type="hidden" id="hidOpenType" runat="server" />
<select id="selFileCategory" runat="server"></select>
<textarea id="taComment" runat="server"></textarea>
<textarea id="taSubject" runat="server"></textarea>
<input type="text" id="txtAuthor" runat="server" />
<input type="text" id="txtCode" runat="server" />
<input type="text" id="txtFileName" runat="server" />
<input type="hidden" id="txtGUID" runat="server" />
<input type="hidden" id="txtsourceID" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="AlviNo_OtherModule_AppendFile_DisplayFilePage" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<button id="AddFile" runat="server"></button>
<button id="DelFile" runat="server"></button>
<div id="div_FatherControl" runat="server"></div>
<input type="hidden" id="hidAuthor" runat="server" />
<input type="hidden" id="hidCode" runat="server" />
<input type="hidden" id="hidComment" runat="server" />
<input type="hidden" id="hidCurrentUser" runat="server" />
<input type="hidden" id="hidFileCategory" runat="server" />
<input type="hidden" id="hidFileName" runat="server" />
<input type="hidden" id="hidFileSubject" runat="server" />
<input type="hidden" id="hidFunCode" runat="server" />
<input type="hidden" id="hidGUID" runat="server" />
<input type="hidden" id="hidHasRow" runat="server" />
<input type="hidden" id="hidSourceID" runat="server" />
<button id="ModFile" runat="server"></button>
<input type="hidden" id="txtLanguage" runat="server" />
</form>
</body>
</html>

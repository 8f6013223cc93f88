<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<table>
  <tr><td>用户名</td><td><input type="text" id="txtUser" runat="server" /></td></tr>
  <tr><td>密码</td><td><input type="password" id="txtpwdmd5" runat="server" /></td></tr>
  <tr id="trcheck" runat="server"><td>验证码</td><td><input type="text" id="txtchecked" runat="server" /><img src="CheckCode.aspx" alt="" /></td></tr>
  <tr><td>语言</td><td><select id="sel_Ch" runat="server"><option value="Chinese">中文</option><option value="FanTi">繁體</option><option value="English">English</option></select></td></tr>
  <tr><td>打开方式</td><td><select id="sel_OpenPageMode" runat="server"><option value="_self">_self</option><option value="_blank">_blank</option></select></td></tr>
  <tr><td>功能树</td><td><select id="sel_funTree" runat="server"><option value="nav">nav</option></select></td></tr>
  <tr><td>功能打开方式</td><td><select id="sel_OpenFunMode" runat="server"><option value="Tab">Tab</option></select></td></tr>
  <tr><td></td><td><input type="submit" id="btn_Login" value="登录" runat="server" onserverclick="btn_Login_ServerClick" /></td></tr>
</table>
</form>
</body>
</html>

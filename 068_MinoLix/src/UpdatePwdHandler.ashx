<%@ WebHandler Language="C#" Class="UpdatePwdHandler" %>

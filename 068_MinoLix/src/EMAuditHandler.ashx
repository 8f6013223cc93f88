<%@ WebHandler Language="C#" Class="EMAuditHandler" %>

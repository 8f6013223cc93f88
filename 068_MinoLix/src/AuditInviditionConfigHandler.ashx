<%@ WebHandler Language="C#" Class="AuditInviditionConfigHandler" %>

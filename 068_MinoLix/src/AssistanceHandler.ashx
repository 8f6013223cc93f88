<%@ WebHandler Language="C#" Class="AssistanceHandler" %>

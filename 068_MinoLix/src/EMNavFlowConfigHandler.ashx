<%@ WebHandler Language="C#" Class="EMNavFlowConfigHandler" %>

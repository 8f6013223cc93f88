<%@ WebHandler Language="C#" Class="TabPageConfigHandler" %>

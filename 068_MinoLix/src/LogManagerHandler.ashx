<%@ WebHandler Language="C#" Class="LogManagerHandler" %>

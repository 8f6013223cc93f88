<%@ WebHandler Language="C#" Class="DControlHandler" %>

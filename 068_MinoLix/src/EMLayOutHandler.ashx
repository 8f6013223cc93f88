<%@ WebHandler Language="C#" Class="EMLayOutHandler" %>

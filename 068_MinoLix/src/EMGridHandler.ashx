<%@ WebHandler Language="C#" Class="EMGridHandler" %>

<%@ WebHandler Language="C#" Class="ZenvaLorHandler" %>

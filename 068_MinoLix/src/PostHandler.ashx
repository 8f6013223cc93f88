<%@ WebHandler Language="C#" Class="PostHandler" %>

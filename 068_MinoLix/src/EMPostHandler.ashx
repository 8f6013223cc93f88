<%@ WebHandler Language="C#" Class="EMPostHandler" %>

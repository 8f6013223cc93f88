<%@ WebHandler Language="C#" Class="JsonHandler" %>

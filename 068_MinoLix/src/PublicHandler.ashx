<%@ WebHandler Language="C#" Class="PublicHandler" %>

<%@ WebHandler Language="C#" Class="SecuritySignHandler" %>

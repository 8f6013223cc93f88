<%@ WebHandler Language="C#" Class="DefaultValueHandler" %>

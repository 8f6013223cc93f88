<%@ WebHandler Language="C#" Class="SearchTreeJsonHandler" %>

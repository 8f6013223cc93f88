<%@ WebHandler Language="C#" Class="CiteDataHandler" %>

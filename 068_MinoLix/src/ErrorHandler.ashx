<%@ WebHandler Language="C#" Class="ErrorHandler" %>

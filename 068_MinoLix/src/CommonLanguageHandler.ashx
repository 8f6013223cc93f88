<%@ WebHandler Language="C#" Class="CommonLanguageHandler" %>

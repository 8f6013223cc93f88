<%@ WebHandler Language="C#" Class="DVMultiyModuleHandler" %>

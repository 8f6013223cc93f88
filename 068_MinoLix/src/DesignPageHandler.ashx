<%@ WebHandler Language="C#" Class="DesignPageHandler" %>

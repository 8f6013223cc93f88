<%@ WebHandler Language="C#" Class="GlobalConfigurationHandler" %>

<%@ WebHandler Language="C#" Class="MainModuleDataVindicatePageConfigHandler" %>

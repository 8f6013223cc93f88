<%@ WebHandler Language="C#" Class="GridColumnVisibilityConfigHandler" %>

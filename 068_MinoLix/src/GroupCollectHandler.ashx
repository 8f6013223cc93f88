<%@ WebHandler Language="C#" Class="GroupCollectHandler" %>

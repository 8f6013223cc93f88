<%@ WebHandler Language="C#" Class="GroupBoxHandler" %>

<%@ WebHandler Language="C#" Class="GridCalculateConfigHandler" %>

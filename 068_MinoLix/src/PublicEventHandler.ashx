<%@ WebHandler Language="C#" Class="PublicEventHandler" %>

<%@ WebHandler Language="C#" Class="InsertNodeHandler" %>

<%@ WebHandler Language="C#" Class="RemindDeleteHandler" %>

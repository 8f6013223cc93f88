<%@ WebHandler Language="C#" Class="RemindHandler" %>

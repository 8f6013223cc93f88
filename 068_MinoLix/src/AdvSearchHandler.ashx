<%@ WebHandler Language="C#" Class="AdvSearchHandler" %>

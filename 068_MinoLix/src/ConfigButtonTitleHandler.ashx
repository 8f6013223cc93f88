<%@ WebHandler Language="C#" Class="ConfigButtonTitleHandler" %>

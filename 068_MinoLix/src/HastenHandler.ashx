<%@ WebHandler Language="C#" Class="HastenHandler" %>

<%@ WebHandler Language="C#" Class="WordAppenderImgHandler" %>

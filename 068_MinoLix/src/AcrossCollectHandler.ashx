<%@ WebHandler Language="C#" Class="AcrossCollectHandler" %>

<%@ WebHandler Language="C#" Class="DelAppMootHandler" %>

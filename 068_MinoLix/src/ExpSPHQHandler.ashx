<%@ WebHandler Language="C#" Class="ExpSPHQHandler" %>

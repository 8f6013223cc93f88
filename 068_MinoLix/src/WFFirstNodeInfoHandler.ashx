<%@ WebHandler Language="C#" Class="WFFirstNodeInfoHandler" %>

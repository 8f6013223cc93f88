<%@ WebHandler Language="C#" Class="WFGDRefreshDetailHandler" %>

<%@ WebHandler Language="C#" Class="WorkFlowWatchHandler" %>

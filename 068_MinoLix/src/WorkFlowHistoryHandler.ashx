<%@ WebHandler Language="C#" Class="WorkFlowHistoryHandler" %>

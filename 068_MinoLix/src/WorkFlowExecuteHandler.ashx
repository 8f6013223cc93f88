<%@ WebHandler Language="C#" Class="WorkFlowExecuteHandler" %>

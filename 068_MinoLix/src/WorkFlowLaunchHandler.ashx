<%@ WebHandler Language="C#" Class="WorkFlowLaunchHandler" %>

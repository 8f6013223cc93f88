<%@ WebHandler Language="C#" Class="WorkFlowConHandler" %>

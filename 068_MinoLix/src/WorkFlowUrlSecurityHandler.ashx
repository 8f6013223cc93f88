<%@ WebHandler Language="C#" Class="WorkFlowUrlSecurityHandler" %>

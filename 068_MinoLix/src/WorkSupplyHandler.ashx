<%@ WebHandler Language="C#" Class="WorkSupplyHandler" %>

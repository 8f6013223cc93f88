<%@ WebHandler Language="C#" Class="SaveToPdfHandler" %>

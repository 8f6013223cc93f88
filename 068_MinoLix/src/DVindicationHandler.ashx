<%@ WebHandler Language="C#" Class="DVindicationHandler" %>

<%@ WebHandler Language="C#" Class="DetailDvindicationHandler" %>

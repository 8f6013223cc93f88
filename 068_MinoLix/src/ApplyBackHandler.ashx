<%@ WebHandler Language="C#" Class="ApplyBackHandler" %>

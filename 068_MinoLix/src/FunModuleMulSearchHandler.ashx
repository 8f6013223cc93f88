<%@ WebHandler Language="C#" Class="FunModuleMulSearchHandler" %>

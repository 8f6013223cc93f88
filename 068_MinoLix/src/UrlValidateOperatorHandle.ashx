<%@ WebHandler Language="C#" Class="UrlValidateOperatorHandle" %>

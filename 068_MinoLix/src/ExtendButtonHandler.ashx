<%@ WebHandler Language="C#" Class="ExtendButtonHandler" %>

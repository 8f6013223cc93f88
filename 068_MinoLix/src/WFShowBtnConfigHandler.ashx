<%@ WebHandler Language="C#" Class="WFShowBtnConfigHandler" %>

<%@ WebHandler Language="C#" Class="ConfigBtnTitlePageControlHandler" %>

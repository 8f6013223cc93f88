<%@ WebHandler Language="C#" Class="BatchOperateHandler" %>

<%@ WebHandler Language="C#" Class="EMBizRevertHandle" %>

<%@ WebHandler Language="C#" Class="UpgradeViewFieldHandler" %>

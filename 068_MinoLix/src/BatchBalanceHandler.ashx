<%@ WebHandler Language="C#" Class="BatchBalanceHandler" %>

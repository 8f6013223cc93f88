<%@ WebHandler Language="C#" Class="ImportHistoryDataHandler" %>

<%@ WebHandler Language="C#" Class="HistoryVerHander" %>

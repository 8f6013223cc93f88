<%@ WebHandler Language="C#" Class="ManageReportTempHandler" %>

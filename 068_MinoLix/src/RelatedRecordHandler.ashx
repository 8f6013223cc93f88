<%@ WebHandler Language="C#" Class="MinoLix.Web.RelatedRecordHandler" %>

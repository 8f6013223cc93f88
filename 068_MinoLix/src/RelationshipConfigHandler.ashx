<%@ WebHandler Language="C#" Class="RelationshipConfigHandler" %>

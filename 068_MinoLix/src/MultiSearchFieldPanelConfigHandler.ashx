<%@ WebHandler Language="C#" Class="MultiSearchFieldPanelConfigHandler" %>

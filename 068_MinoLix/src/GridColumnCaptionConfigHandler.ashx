<%@ WebHandler Language="C#" Class="GridColumnCaptionConfigHandler" %>

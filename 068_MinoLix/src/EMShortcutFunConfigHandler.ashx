<%@ WebHandler Language="C#" Class="EMShortcutFunConfigHandler" %>

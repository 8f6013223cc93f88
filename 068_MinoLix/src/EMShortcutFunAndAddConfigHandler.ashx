<%@ WebHandler Language="C#" Class="EMShortcutFunAndAddConfigHandler" %>

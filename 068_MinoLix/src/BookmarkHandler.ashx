<%@ WebHandler Language="C#" Class="BookmarkHandler" %>

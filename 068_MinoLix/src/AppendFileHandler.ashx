<%@ WebHandler Language="C#" Class="AppendFileHandler" %>

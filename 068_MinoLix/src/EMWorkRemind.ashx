<%@ WebHandler Language="C#" Class="EMWorkRemind" %>

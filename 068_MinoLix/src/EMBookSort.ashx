<%@ WebHandler Language="C#" Class="EMBookSort" %>

<%@ WebHandler Language="C#" Class="BaseDataHandler" %>

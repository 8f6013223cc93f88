<%@ WebHandler Language="C#" Class="BaseDataSort" %>

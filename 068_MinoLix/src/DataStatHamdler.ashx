<%@ WebHandler Language="C#" Class="DataStatHamdler" %>

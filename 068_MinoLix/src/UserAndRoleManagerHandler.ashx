<%@ WebHandler Language="C#" Class="UserAndRoleManagerHandler" %>

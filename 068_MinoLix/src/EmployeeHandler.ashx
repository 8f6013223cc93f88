<%@ WebHandler Language="C#" Class="EmployeeHandler" %>

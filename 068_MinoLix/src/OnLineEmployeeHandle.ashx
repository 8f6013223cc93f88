<%@ WebHandler Language="C#" Class="OnLineEmployeeHandle" %>

<%@ WebHandler Language="C#" Class="BillTempletHandler" %>

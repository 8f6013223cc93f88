<%@ WebHandler Language="C#" Class="DraftBargaingEMGridHandler" %>

<%@ WebHandler Language="C#" Class="RandomChooseExpertHandler" %>

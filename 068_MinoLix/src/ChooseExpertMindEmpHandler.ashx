<%@ WebHandler Language="C#" Class="ChooseExpertMindEmpHandler" %>

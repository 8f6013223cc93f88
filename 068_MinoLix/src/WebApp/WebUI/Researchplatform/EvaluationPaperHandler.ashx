<%@ WebHandler Language="C#" Class="WebApp.WebUI.Researchplatform.EvaluationPaperHandler" %>

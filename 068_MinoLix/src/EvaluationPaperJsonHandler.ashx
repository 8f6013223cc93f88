<%@ WebHandler Language="C#" Class="EvaluationPaperJsonHandler" %>

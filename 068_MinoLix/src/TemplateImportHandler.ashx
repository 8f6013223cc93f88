<%@ WebHandler Language="C#" Class="TemplateImportHandler" %>

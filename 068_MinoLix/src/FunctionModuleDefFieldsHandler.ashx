<%@ WebHandler Language="C#" Class="FunctionModuleDefFieldsHandler" %>

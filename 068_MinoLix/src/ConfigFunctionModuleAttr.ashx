<%@ WebHandler Language="C#" Class="ConfigFunctionModuleAttrHandler" %>

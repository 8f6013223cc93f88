<%@ WebHandler Language="C#" Class="PlanTaskCalculationHandler" %>

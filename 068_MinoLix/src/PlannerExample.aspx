<%@ Page Language="C#" AutoEventWireup="true" Inherits="PlannerExample" %>
<%@ Register Assembly="MinoLix" Namespace="BRIRENEX.WebPlanner" TagPrefix="wp" %>
<html>
<head runat="server"><title>Planner</title></head>
<body>
<form id="form1" runat="server">
<wp:MonthPlanner ID="MonthView" runat="server" CachedScript="true" />
<wp:DayController ID="DayControl" runat="server" />
<wp:WebPlanner ID="DayView" runat="server" />
</form>
</body>
</html>

<%@ WebHandler Language="C#" Class="WebControlEMGridPager" %>

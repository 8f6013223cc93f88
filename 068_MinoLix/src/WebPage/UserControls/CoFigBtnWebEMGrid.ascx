<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebPage_UserControls_CoFigBtnWebEMGrid" %>

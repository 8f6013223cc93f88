<%@ Control Language="C#" AutoEventWireup="true" Inherits="WorkFlow_UserControls_PasteTextArea" %>

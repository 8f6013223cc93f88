<%@ Control Language="C#" AutoEventWireup="true" Inherits="UCFormalWebEMGrid" %>


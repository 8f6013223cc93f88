<%@ Page Language="C#" AutoEventWireup="true" Inherits="CheckCode" %>

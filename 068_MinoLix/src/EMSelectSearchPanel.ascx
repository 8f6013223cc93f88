<%@ Control Language="C#" AutoEventWireup="true" Inherits="EMSelectSearchPanel" %>
<input type="hidden" id="cmdNewAddEditData" runat="server" />
<input type="hidden" id="Hid_FieldMaxlenList" runat="server" />
<input type="hidden" id="Hid_FieldTypeList" runat="server" />
<select id="SelFieldMaxLengthMsg" runat="server"></select>
<select id="SelFieldTypeMsg" runat="server"></select>

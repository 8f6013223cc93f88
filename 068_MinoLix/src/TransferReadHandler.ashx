<%@ WebHandler Language="C#" Class="TransferReadHandler" %>

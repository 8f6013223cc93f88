<%@ WebHandler Language="C#" Class="ChooseMultiMemberHandler" %>

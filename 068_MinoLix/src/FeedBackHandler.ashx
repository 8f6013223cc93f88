<%@ WebHandler Language="C#" Class="FeedBackHandler" %>
